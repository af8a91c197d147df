/*
 * Converts between Euler angles in degrees, 4x4 rotation matrices and 3D direction vectors, and
 * maps positions between two coordinate frames using fixed scales and offsets. In the forward
 * direction, EularAngleToMatrix builds a row-major rotation matrix, then Vector3Transform and
 * Vector3Normalize turn a base vector into a unit direction. GetEularAngle and GetCameraEular go
 * the other way; GetCameraEular builds a right, up and forward basis and passes it to
 * MatrixToEularAngle. Vectors are plain arrays of which only the first three elements are read,
 * and the class keeps no state between calls.
 */
using System;

namespace ShareMemory
{
    class VectorOperator
    {
        #region structure
        /// <summary>
        /// Row-major 4x4 matrix stored as four row arrays. A default instance holds null rows, so
        /// each producer allocates them, and rows may be only three elements long where only
        /// rotation entries are read.
        /// </summary>
        public struct Matrix4x4f
        {
            public double[] Matrix4x4f1;
            public double[] Matrix4x4f2;
            public double[] Matrix4x4f3;
            public double[] Matrix4x4f4;
        }
        #endregion
        #region number define
        const double xre_pi = 3.141592653589793238462643383279502884;//pi定数 3.14
        /// <summary>
        /// π/180, with its inverse below; callers pass degrees while the matrix code works in
        /// radians.
        /// </summary>
        const double xre_degree_to_radian = 0.01745329251994329576923690768488612713442871888541725456097191440171009114603;//度数法～弧度法変換
        const double xre_half_pi = 1.57079632679489661923132169163975144209858469968755291048747229615390820314;// 1/2 * xre_pi
        const double xre_radian_to_degree = 57.29577951308232087679815481410517033240547246656432154916024386120284033212;//弧度法～度数法変換
        #endregion
        #region Matrix
        /// <summary>
        /// The upper 3x3 holds the rotation, and the fourth row and column are zero except for 1.0
        /// at [3][3]. Each entry is rounded through float before being stored as double. All angles
        /// 0 gives identity, while yaw π/2 makes row 1 (0,0,-1) and row 3 (1,0,0).
        /// </summary>
        public void Matrix4x4RotationYawPitchRoll(out Matrix4x4f mOut , double yaw, double pitch, double roll)
        {
            mOut = new Matrix4x4f();
            mOut.Matrix4x4f1 = new double[4];
            mOut.Matrix4x4f2 = new double[4];
            mOut.Matrix4x4f3 = new double[4];
            mOut.Matrix4x4f4 = new double[4];
            double xsv = System.Math.Sin(yaw);
            double xcv = System.Math.Cos(yaw);
            double hsv = System.Math.Sin(pitch);
            double hcv = System.Math.Cos(pitch);
            double wsv = System.Math.Sin(roll);
            double wcv = System.Math.Cos(roll);
            mOut.Matrix4x4f1[0] = (float)(xsv * hsv * wsv + xcv * wcv);
            mOut.Matrix4x4f1[1] = (float)(wsv * hcv);
            mOut.Matrix4x4f1[2] = (float)(xcv * hsv * wsv - xsv * wcv);
            mOut.Matrix4x4f1[3] = mOut.Matrix4x4f2[3] = mOut.Matrix4x4f3[3] = mOut.Matrix4x4f4[0] = mOut.Matrix4x4f4[1] = mOut.Matrix4x4f4[2] = 0;
            mOut.Matrix4x4f2[0] = (float)(xsv * hsv * wcv - xcv * wsv);
            mOut.Matrix4x4f2[1] = (float)(wcv * hcv);
            mOut.Matrix4x4f2[2] = (float)(xcv * hsv * wcv + xsv * wsv);
            mOut.Matrix4x4f3[0] = (float)(xsv * hcv);
            mOut.Matrix4x4f3[1] = (float)(-hsv);
            mOut.Matrix4x4f3[2] = (float)(xcv * hcv);
            mOut.Matrix4x4f4[3] = 1.0;
        }


        //姿勢変更matrix変換用角度を作る
        public void EularAngleToMatrix(out Matrix4x4f matrix, float[] eularAngle)
        {
            // Element order is yaw, pitch, roll, all in degrees, so 90 becomes π/2.
            Matrix4x4RotationYawPitchRoll(out matrix, eularAngle[0] * xre_degree_to_radian,
                                             eularAngle[1] * xre_degree_to_radian,
                                             eularAngle[2] * xre_degree_to_radian);
        }

        //モデルの方向変換する 
        public void Vector3Transform( out float[] vOut, float[] v, Matrix4x4f mat)
        {
            // Treats v as the row vector (x, y, z, 1) times the matrix, so row 4 adds a
            // translation and vOut[3] is 1 for matrices from Matrix4x4RotationYawPitchRoll.
            vOut = new float[4];
            vOut[0] = (float)(v[0] * mat.Matrix4x4f1[0] + v[1] * mat.Matrix4x4f2[0] + v[2] * mat.Matrix4x4f3[0] + mat.Matrix4x4f4[0]);
            vOut[1] = (float)(v[0] * mat.Matrix4x4f1[1] + v[1] * mat.Matrix4x4f2[1] + v[2] * mat.Matrix4x4f3[1] + mat.Matrix4x4f4[1]);
            vOut[2] = (float)(v[0] * mat.Matrix4x4f1[2] + v[1] * mat.Matrix4x4f2[2] + v[2] * mat.Matrix4x4f3[2] + mat.Matrix4x4f4[2]);
            vOut[3] = (float)(v[0] * mat.Matrix4x4f1[3] + v[1] * mat.Matrix4x4f2[3] + v[2] * mat.Matrix4x4f3[3] + mat.Matrix4x4f4[3]);
        }

        //matrix変換用データを変換する
        public void Vector3Normalize(double[] vOut, double[] v)
        {
            // The length is taken before any write, so vOut may be the same array as v.
            double length = System.Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
            if (0 == length)
            {
                // A zero vector leaves vOut unchanged instead of dividing by zero.
                return;
            }
            double inv = 1.0 / length;
            vOut[0] = v[0] * inv;
            vOut[1] = v[1] * inv;
            vOut[2] = v[2] * inv;
        }


        //model angle change to direction
        public double[] EularAngleToDirection(float[] eular, float[] dir)
        {
            // Rotates dir by the Euler angles, drops w and normalizes in place. Eular (90,0,0)
            // with dir (0,0,1) gives (1,0,0), and eular (0,45,0) gives about (0,-0.707,0.707), so
            // positive pitch turns toward negative y.
            Matrix4x4f matrix = new Matrix4x4f();
            EularAngleToMatrix(out matrix, eular);
            float[] transformed = new float[4];
            Vector3Transform(out transformed, dir, matrix);
            double[] direction = new double[3] ;
            direction[0] = transformed[0];
            direction[1] = transformed[1];
            direction[2] = transformed[2];

            Vector3Normalize(direction, direction);
            return direction;
        }

        //カメラのpos 方向 距離配置
        public double[] PosToPdms(double[] dir, double rad, double[] pos)
        {
            // Moves pos a distance rad along dir, so dir (1,0,0) with rad 5 from the origin gives
            // (5,0,0); rad is a true distance only when dir has unit length.
            double[] position = new double[3];
            position[0] = pos[0] + dir[0] * rad;
            position[1] = pos[1] + dir[1] * rad;
            position[2] = pos[2] + dir[2] * rad;
            return position; 
        }


        //camerapos targetpos change 
        public double[] TargetPosToPdms(float[] m_CenterPos, double[] target)
        {
            // Takes target relative to m_CenterPos, scales by 1000 and adds a fixed offset per
            // axis. A target equal to the center maps to (9500, 11378.5, 8999.9501953125), and one
            // unit further in x gives x = 10500.
            double[] tar = new double[3];
            tar[0] = (target[0] - m_CenterPos[0]) * 1000 + 9500;
            tar[1] = (target[1] - m_CenterPos[1]) * 1000 + 11378.5;
            tar[2] = (target[2] - m_CenterPos[2]) * 1000 + 8999.9501953125;
            return tar;  
        }



        //camerapos targetpos change 
        public double[] TargetPosToPdms1(float[] m_CenterPos, double[] target)
        {
            // Same computation as TargetPosToPdms.
            double[] tar = new double[3];
            tar[0] = (target[0] - m_CenterPos[0]) * 1000 + 9500;
            tar[1] = (target[1] - m_CenterPos[1]) * 1000 + 11378.5;
            tar[2] = (target[2] - m_CenterPos[2]) * 1000 + 8999.9501953125;
            return tar;
        }
             

        //add
        public double[] Add(double[] v1, double[] v2)
        {
            // Only the first three components are used, and the result is a new array; Sub below
            // works the same way.
            double[] v3 = new double[3];
            v3[0] = v1[0] + v2[0];
            v3[1] = v1[1] + v2[1];
            v3[2] = v1[2] + v2[2];
            return v3;
        }
        //sub
        public double[] Sub(double[] v1, double[] v2)
        {
            double[] v3 = new double[3];
            v3[0] = v1[0] - v2[0];
            v3[1] = v1[1] - v2[1];
            v3[2] = v1[2] - v2[2];
            return v3;
        }

        //multip
        public double[] Multip(double[] v1, int num)
        {
            // The factor is an integer, so fractional scaling is not possible through this method.
            double[] v3 = new double[3];
            v3[0] = v1[0] * num;
            v3[1] = v1[1] * num;
            v3[2] = v1[2] * num;
            return v3;
        }
        //pos distance
        public double PosToDis(double[] translation, double[] target)
        {
            //distance from modelPosition to targetPoss
            double dis = System.Math.Sqrt((translation[0] - target[0]) * (translation[0] - target[0]) +
                                          (translation[1] - target[1]) * (translation[1] - target[1]) +
                                          (translation[2] - target[2]) * (translation[2] - target[2]));
            return dis;
        }
        /// <summary>
        /// Same distance as PosToDis, but the int cast truncates it, so 2.9 becomes 2.
        /// </summary>
        public int MinDis( double[] Num1Pos, double[] Num2Pos)
        {
            //distance from Num1_pos to Num2_Pos
            int dis = (int)System.Math.Sqrt((Num1Pos[0] - Num2Pos[0]) * (Num1Pos[0] - Num2Pos[0]) +
                                           (Num1Pos[1] - Num2Pos[1]) * (Num1Pos[1] - Num2Pos[1]) +
                                           (Num1Pos[2] - Num2Pos[2]) * (Num1Pos[2] - Num2Pos[2]));
            return dis;
        }

        //bool distance 
        public bool Distance(double[] CamPos, double[] OldTarPos, double[] NewTarPos)
        {
            //cam distance, new distance, 
            int camNew = MinDis( CamPos , NewTarPos); //camera to new target distance
            int newOld = MinDis( NewTarPos, OldTarPos); //new target to old target distance
            int camOld = MinDis( CamPos , OldTarPos); //camera to old target distance

            // With exact distances, the sum matches only when NewTarPos lies on the segment from
            // CamPos to OldTarPos. Here the truncated integers are compared. Camera at the origin,
            // new target (3,0,0) and old target (5,0,0) give 3+2=5 and true, while a new target at
            // (7,0,0) gives 7+2≠5 and false.
            if (camOld == (camNew + newOld))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        //姿勢の取得
        //target posi
        public float[] GetTargetPos(double[] through, float[] centerPos)
        {
            float[] targetPos = new float[3];
            // Divides by 300 and swaps y and z: result y comes from through[2] and result z from
            // through[1], with centerPos swapped to match. Through (9800, 11378.5,
            // 8999.9501953125) with the center at the origin gives (1,0,0).
            targetPos[0] = (float)((through[0] - 9500) / 300 + centerPos[0]);
            // Each component is offset by the constant that TargetPosToPdms adds to its source
            // index, and centerPos[2] is added after the cast to float.
            targetPos[1] = (float)((through[2] - 8999.9501953125) / 300) + centerPos[2];
            targetPos[2] = (float)((through[1] - 11378.5) / 300 + centerPos[1]);
            return targetPos;
        }


        //camera pos get
        public float[] GetCameraPos(double radius, float[] through, double[] direction)
        {
            //radius distance
            float[] tran = new float[3];
            // Offsets through by radius/300 along direction, with y and z swapped as in
            // GetTargetPos. Radius 600 and direction (0,0,1) from the origin give (0,2,0).
            tran[0] = (float)(through[0] + (radius / 300) * direction[0]);
            tran[1] = (float)(through[1] + (radius / 300) * direction[2]);
            tran[2] = (float)(through[2] + (radius / 300) * direction[1]);
            return tran;
        }

        public double[] Vector3Cross(double[] v1, double[] v2)
        {
            double[] crossValue = new double[3];
            // Right-handed cross product v1 × v2; (0,0,1) × (1,0,0) = (0,1,0).
            crossValue[0] = v1[1] * v2[2] - v1[2] * v2[1];
            crossValue[1] = v1[2] * v2[0] - v1[0] * v2[2];
            crossValue[2] = v1[0] * v2[1] - v1[1] * v2[0];
            return crossValue;
        }

        public float[] GetEularAngle(double[] direction)
        {
            //モデルの姿勢を計算
            double[] Eular = new double[3];
            // Angle between direction and the XZ plane, from 0 to 90 degrees; a zero vector gives
            // 0/0 and so NaN.
            Eular[0] = System.Math.Acos(System.Math.Sqrt((direction[0] * direction[0] + direction[2] * direction[2]) / (direction[0] * direction[0] + direction[1] * direction[1] + direction[2] * direction[2]))) * xre_radian_to_degree;

            // Together with the wrap below, positive y gives a negative angle (30 becomes 330,
            // then -30), which matches the pitch sign of Matrix4x4RotationYawPitchRoll.
            if (direction[1] > 0) Eular[0] = 360 - Eular[0];
            Eular[1] = System.Math.Atan2(direction[0], direction[2]) * xre_radian_to_degree;

            // A negative atan2 result here needs x < 0, so the two steps add 360, which is then
            // removed, leaving the heading equal to atan2(x, z) in degrees. For x -1, z 0: -90 →
            // 90 → 270 → -90.
            if (Eular[1] < 0) Eular[1] = Eular[1] + 180;
            if (direction[0] < 0) Eular[1] = Eular[1] + 180;

            if (Eular[0] > 180) Eular[0] = Eular[0] - 360;
            if (Eular[1] > 180) Eular[1] = Eular[1] - 360;

            Eular[2] = 0;
            // Output order is heading, elevation, 0, the same yaw, pitch, roll order
            // EularAngleToMatrix reads. Direction (0,-1,1) gives (0,45,0), which
            // EularAngleToDirection turns back into that vector normalized.
            float[] returnEularAngle = new float[3] { (float)Eular[1], (float)Eular[0], (float)Eular[2] };

            return returnEularAngle;
        }




        //カメラの姿勢を計算
        public float[] GetCameraEular(double[] direction)
        {
            float[] angle = new float[3];
            double[] _modelUpVector = { 0.0, 0.0, 1.0 };
            double[] _modelRightVector = new double[ 3 ] ;
            // +Z is taken as world up. Right is up × direction, and up is then rebuilt as
            // direction × right so the three rows are mutually perpendicular.
            _modelRightVector = Vector3Cross(_modelUpVector, direction);

            // A direction parallel to Z gives a zero cross product that cannot be normalized, so
            // +X is used as right instead.
            if (_modelRightVector[0] != 0 || _modelRightVector[1] != 0 || _modelRightVector[2] != 0)
            {
                Vector3Normalize(_modelRightVector, _modelRightVector);
            }
            else
            {
                _modelRightVector = new double[] { 1.0, 0.0, 0.0 };
            }
            //モデルの上方向、向き方向の外積
            _modelUpVector = Vector3Cross(direction, _modelRightVector);

            Matrix4x4f  localRot = new Matrix4x4f();
            localRot.Matrix4x4f1 = new double[4];
            localRot.Matrix4x4f2 = new double[4];
            localRot.Matrix4x4f3 = new double[4];
            localRot.Matrix4x4f4 = new double[4];
            // Rows are replaced by three-element basis arrays, which is enough because
            // MatrixToEularAngle reads only indices 0 to 2 of rows 1 to 3. Direction (0,1,0) gives
            // right (-1,0,0), up (0,0,1) and angles (180,-90,0).
            localRot.Matrix4x4f1 = _modelRightVector;
            localRot.Matrix4x4f2 = _modelUpVector;
            localRot.Matrix4x4f3 = direction;

            MatrixToEularAngle(angle, localRot);
            angle[0] = (float)(angle[0] * xre_radian_to_degree);
            angle[1] = (float)(angle[1] * xre_radian_to_degree);
            angle[2] = (float)(angle[2] * xre_radian_to_degree);

            return angle;
        }


        //ベクトルの長さの 2乗を求める
        public float LengthSquare(double[] vector)
        {
            // Squared length of the first three components, rounded to float.
            float lengthSquare = (float)(vector[0] * vector[0] + vector[1] * vector[1] + vector[2] * vector[2]);
            return lengthSquare;
        }
     
        //姿勢に姿勢行列
        public void MatrixToEularAngle(float[] eularAngle, Matrix4x4f matrix)
        {
            //座標系行列近似値で再構築 
            float u = System.Math.Abs(1 - LengthSquare(matrix.Matrix4x4f1));
            float v = System.Math.Abs(1 - LengthSquare(matrix.Matrix4x4f2));
            float w = System.Math.Abs(1 - LengthSquare(matrix.Matrix4x4f3));

            // Inverts the layout of Matrix4x4RotationYawPitchRoll, whose row 3 is (sin yaw·cos
            // pitch, -sin pitch, cos yaw·cos pitch), so negating [2][1] gives sin pitch.
            float u1 = (float)(-matrix.Matrix4x4f3[1]);

            const float EPSILON = 0.000001f;
            // Clamping keeps Asin in its domain when rounding pushes the value past ±1; 1.5707964
            // is π/2 rounded to float.
            if (u1 <= -1)
            {
                eularAngle[1] = -1.5707964f;
            }else
            if (u1 >= 1)
            {
                eularAngle[1] = 1.5707964f;
            }else
            {
                eularAngle[1] = (float)System.Math.Asin(u1);
            }

            // Near pitch ±90 degrees, cos pitch is almost zero and row 3 carries no yaw, so roll
            // is fixed at 0 and yaw is read from row 1.
            if (System.Math.Abs(u1) >= 1 - EPSILON)
            {
                eularAngle[0] = (float)System.Math.Atan2(-matrix.Matrix4x4f1[2], matrix.Matrix4x4f1[0]);
                eularAngle[2] = 0;
            }else
            {
                eularAngle[0] = (float)System.Math.Atan2(matrix.Matrix4x4f3[0], matrix.Matrix4x4f3[2]);
                // Roll comes from row1[1] = sin roll·cos pitch and row2[1] = cos roll·cos pitch;
                // all results stay in radians.
                eularAngle[2] = (float)System.Math.Atan2(matrix.Matrix4x4f1[1], matrix.Matrix4x4f2[1]);

                // A roll beyond ±π/2 switches to the equivalent solution with pitch π − pitch and
                // yaw and roll each turned by π, since negating both atan2 arguments shifts the
                // angle by π.
                if (eularAngle[2] < -xre_half_pi || xre_half_pi < eularAngle[2])
                {
                    eularAngle[1] = (float)(xre_pi - eularAngle[1]);
                    eularAngle[0] = (float)System.Math.Atan2(-matrix.Matrix4x4f3[0], -matrix.Matrix4x4f3[2]);
                    eularAngle[2] = (float)System.Math.Atan2(-matrix.Matrix4x4f1[1], -matrix.Matrix4x4f2[1]);
                }
            }
        }
        #endregion
    }
}
