/*
 * Applies camera settings to the current view from the "sp3d" section of an INI file, with one
 * optional step per switch key. Each switch is read into a shared 60-character StringBuilder and
 * parsed as an int. Only the value 1 enables a step, which then reads its own keys and makes one
 * CurrentView.Camera call. Steps run in a fixed order: target, eye, up direction, rotation,
 * standard view, look-at, pan, zoom, perspective, frame scale, and finally zooming onto a box.
 * Each step therefore acts on the camera the earlier steps left. Every switch key is parsed even
 * when its step is off.
 */
using Ingr.SP3D.Common.Client;
using Ingr.SP3D.Common.Middle;
using data_migration_desk.utils;

namespace SP3DShareMemory
{
    // 执行脚本的功能, 用于开发测试

    public class TestRunIniCfg : BaseGraphicCommand
    {
        public override void OnStart(int commandID, object argument)
        {
            IniFileHelper fileHelper = new IniFileHelper();
            // s is reused for every key, so each value is copied out with ToString before the next
            // GetIniString call writes over it.
            System.Text.StringBuilder s = new System.Text.StringBuilder(60);

            string strVal = "";  // 从配置文件中读取的值
            int  l_nVal = 0;  // 从配置文件中读取的值的整形表示

            fileHelper.GetIniString("sp3d", "L_Target", "",s , s.Capacity);
            strVal = s.ToString();
            // Every switch key must hold an integer. int.Parse throws on any other text, including
            // an empty string, and the exception leaves OnStart with the earlier steps already
            // applied.
            l_nVal = int.Parse(strVal);
            if ( l_nVal == 1)  // 设置观察目标点
            {
                // The target is set directly, outside a BeginModify and EndModify pair.
                Ingr.SP3D.Common.Middle.Position l_Position = new Ingr.SP3D.Common.Middle.Position();
                fileHelper.GetIniString("sp3d", "L_TargetX","", s , s.Capacity);
                strVal = s.ToString();
                // double.Parse here uses the current culture, so the file's decimal separator must
                // match it, unlike the invariant parsing of the shared record.
                l_Position.X = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "L_TargetY","", s , s.Capacity);
                strVal = s.ToString();
                l_Position.Y = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "L_TargetZ","", s , s.Capacity);
                strVal = s.ToString();
                l_Position.Z = double.Parse(strVal);

                CurrentView.Camera.Target = l_Position; 
            }
           

            fileHelper.GetIniString("sp3d", "L_Eye","", s , s.Capacity);
            strVal = s.ToString();
            // Same switch-then-components pattern as the target, reading L_EyeX, L_EyeY and
            // L_EyeZ.
            l_nVal = int.Parse(strVal);
            if ( l_nVal == 1)  // 设置视点
            {
                 Ingr.SP3D.Common.Middle.Position l_Position = new Ingr.SP3D.Common.Middle.Position();
                fileHelper.GetIniString("sp3d", "L_EyeX","", s , s.Capacity);
                strVal = s.ToString();
                l_Position.X = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "L_EyeY","", s , s.Capacity);
                strVal = s.ToString();
                l_Position.Y = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "L_EyeZ","", s , s.Capacity);
                strVal = s.ToString();
                l_Position.Z = double.Parse(strVal);

                CurrentView.Camera.Eye = l_Position; 
            }

            
            fileHelper.GetIniString("sp3d", "L_UpDirection","", s , s.Capacity);
            strVal = s.ToString();
            l_nVal = int.Parse(strVal);
            if ( l_nVal == 1)  // 设置向上方向
            {
                 // The up vector is passed as read, with no normalizing and no check against the
                 // view direction.
                 Ingr.SP3D.Common.Middle.Vector l_up = new Ingr.SP3D.Common.Middle.Vector();
                fileHelper.GetIniString("sp3d", "L_UpDirectionX","", s , s.Capacity);
                strVal = s.ToString();
                l_up.X = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "L_UpDirectionY","", s , s.Capacity);
                strVal = s.ToString();
                l_up.Y = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "L_UpDirectionZ","", s , s.Capacity);
                strVal = s.ToString();
                l_up.Z = double.Parse(strVal);

                CurrentView.Camera.UpDirection = l_up; 
            }

          

            fileHelper.GetIniString("sp3d", "SetRotate","", s , s.Capacity);
            strVal = s.ToString();
            l_nVal = int.Parse(strVal);
            // 设置旋转
            if ( l_nVal == 1)
            {
                 // The Position only carries the three values read from RotX, RotY and RotZ, which
                 // are passed to Rotate in that order.
                 Ingr.SP3D.Common.Middle.Position l_Position = new Ingr.SP3D.Common.Middle.Position();
                fileHelper.GetIniString("sp3d", "RotX","", s , s.Capacity);
                strVal = s.ToString();
                l_Position.X = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "RotY","", s , s.Capacity);
                strVal = s.ToString();
                l_Position.Y = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "RotZ","", s , s.Capacity);
                strVal = s.ToString();
                l_Position.Z = double.Parse(strVal);

                CurrentView.Camera.Rotate(l_Position.X,l_Position.Y,l_Position.Z);
            }

          
          
            fileHelper.GetIniString("sp3d", "SetStandardView","", s , s.Capacity);
            strVal = s.ToString();
            l_nVal = int.Parse(strVal);
            if ( l_nVal == 1)
            {
                fileHelper.GetIniString("sp3d", "StandardViewVal","", s , s.Capacity);
                strVal = s.ToString();
                // Any integer casts to StandardView, including one that matches none of its named
                // values.
                int standardView =int.Parse(strVal);
                CurrentView.Camera.SetStandardView((StandardView)standardView);
            }

          
            

            fileHelper.GetIniString("sp3d", "LookAt","", s , s.Capacity);
            strVal = s.ToString();
            l_nVal = int.Parse(strVal);
            // 观察特定点
            if ( l_nVal == 1)
            {
                // Tp is read before Ep, and LookAt receives them in that same order.
                Ingr.SP3D.Common.Middle.Position l_LookAtTp = new Ingr.SP3D.Common.Middle.Position();
                fileHelper.GetIniString("sp3d", "nValLookAtTpX","", s , s.Capacity);
                strVal = s.ToString();
                l_LookAtTp.X = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "nValLookAtTpY","", s , s.Capacity);
                strVal = s.ToString();
                l_LookAtTp.Y = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "nValLookAtTpZ","", s , s.Capacity);
                strVal = s.ToString();
                l_LookAtTp.Z = double.Parse(strVal);

                // The second point comes from the nValLookAtEp keys and is passed to LookAt as its
                // second argument.
                Ingr.SP3D.Common.Middle.Position l_LookAtEp = new Ingr.SP3D.Common.Middle.Position();
                fileHelper.GetIniString("sp3d", "nValLookAtEpX","", s , s.Capacity);
                strVal = s.ToString();
                l_LookAtEp.X = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "nValLookAtEpY","", s , s.Capacity);
                strVal = s.ToString();
                l_LookAtEp.Y = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "nValLookAtEpZ","", s , s.Capacity);
                strVal = s.ToString();
                l_LookAtEp.Z = double.Parse(strVal);

                CurrentView.Camera.LookAt(l_LookAtTp, l_LookAtEp);
            }

            fileHelper.GetIniString("sp3d", "ScreenPan","", s , s.Capacity);
            strVal = s.ToString();
            l_nVal = int.Parse(strVal);
            if ( l_nVal == 1)
            {
                fileHelper.GetIniString("sp3d", "ScreenPanX","", s , s.Capacity);
                strVal = s.ToString();
                // Pan offsets must be whole numbers: int.Parse rejects a value such as 2.5.
                int delta_x = int.Parse(strVal);

                fileHelper.GetIniString("sp3d", "ScreenPanY","", s , s.Capacity);
                strVal = s.ToString();
                int delta_y = int.Parse(strVal);

                CurrentView.Camera.ScreenPan(delta_x,delta_y);
            }

            fileHelper.GetIniString("sp3d", "Zoom","", s , s.Capacity);
            strVal = s.ToString();
            l_nVal = int.Parse(strVal);
            if ( l_nVal == 1)
            {
                fileHelper.GetIniString("sp3d", "ZoomVal","", s , s.Capacity);
                strVal = s.ToString();
                // ZoomVal is a double parsed with the current culture and is handed to Zoom
                // unchanged.
                double zoom = double.Parse(strVal);

                CurrentView.Camera.Zoom(zoom);
            }

            fileHelper.GetIniString("sp3d", "SetPerspective","", s , s.Capacity);
            strVal = s.ToString();
            l_nVal = int.Parse(strVal);
            if ( l_nVal == 1)
            {
                fileHelper.GetIniString("sp3d", "Perspective","", s , s.Capacity);
                strVal = s.ToString();
                // bool.Parse accepts True or False in any letter case; 1 or 0 throws.
                bool Perspective = bool.Parse(strVal);

                CurrentView.Camera.Perspective = Perspective;
            }

            fileHelper.GetIniString("sp3d", "FrameScale","", s , s.Capacity);
            strVal = s.ToString();
            l_nVal = int.Parse(strVal);
            if ( l_nVal == 1)
            {
                fileHelper.GetIniString("sp3d", "FrameScaleVal","", s , s.Capacity);
                strVal = s.ToString();
                // The frame scale is set as given, whereas ReadFromMen derives its frame scale
                // from the eye distance.
                double FrameScaleVal = double.Parse(strVal);

                CurrentView.Camera.FrameScale = FrameScaleVal;
            }

            fileHelper.GetIniString("sp3d", "ZoomToWorldArea","", s , s.Capacity);
            strVal = s.ToString();
            // Both box switches are read before the shared corner keys. Example: if both are 1,
            // the corners are read once and only ZoomToWorldArea is called. If only
            // ZoomToWorldRange is 1, ZoomToWorldRange is called. If both are 0, no corners are
            // read.
            int l_nZoomToWorldArea = int.Parse(strVal);
            fileHelper.GetIniString("sp3d", "ZoomToWorldRange","", s , s.Capacity);
            strVal = s.ToString();
            int l_nZoomToWorldRange = int.Parse(strVal);
            if ( l_nZoomToWorldArea == 1 || l_nZoomToWorldRange == 1)
            {
                // lowPosition and highPosition are passed in that order to whichever zoom call is
                // chosen.
                Ingr.SP3D.Common.Middle.Position lowPosition = new Ingr.SP3D.Common.Middle.Position();
                fileHelper.GetIniString("sp3d", "lowPositionX","", s , s.Capacity);
                strVal = s.ToString();
                lowPosition.X = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "lowPositionY","", s , s.Capacity);
                strVal = s.ToString();
                lowPosition.Y = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "lowPositionZ","", s , s.Capacity);
                strVal = s.ToString();
                lowPosition.Z = double.Parse(strVal);

                Ingr.SP3D.Common.Middle.Position highPosition = new Ingr.SP3D.Common.Middle.Position();
                fileHelper.GetIniString("sp3d", "highPositionX","", s , s.Capacity);
                strVal = s.ToString();
                highPosition.X = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "highPositionY","", s , s.Capacity);
                strVal = s.ToString();
                highPosition.Y = double.Parse(strVal);

                fileHelper.GetIniString("sp3d", "highPositionZ","", s , s.Capacity);
                strVal = s.ToString();
                highPosition.Z = double.Parse(strVal);

                if ( l_nZoomToWorldArea == 1)
                    CurrentView.Camera.ZoomToWorldArea(lowPosition, highPosition);
                else
                if ( l_nZoomToWorldRange == 1)
                    CurrentView.Camera.ZoomToWorldRange(lowPosition, highPosition);
            }

            return;
        }
    }
}
