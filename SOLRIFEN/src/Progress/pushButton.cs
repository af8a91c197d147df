/*
 * Draws a flat button as a UserControl whose docked label fills the client area inside a padding
 * ring, so the control's BackColor shows as the border and the label's BackColor as the fill. Most
 * state changes go through SetButtonStyle, which records mainState and then calls a colour routine
 * chosen by Type. OnPaint copies the text, font and both paddings onto the label again and
 * reapplies mainState. Mouse events on the label move mainState between Normal, Hovered and
 * Pressed (Checked or UnChecked for the checkable text type) and force a repaint. Label clicks are
 * forwarded as the control's own Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace SOLRIFEN.Progress
{
    /// <summary>
    /// pushbutton 自定义控件类
    /// </summary>
    public partial class pushButton : UserControl
    {

        #region 配置类
        /// <summary>
        /// Chooses which style routine SetButtonStyle calls. SubButton and MainButton use fixed
        /// colours, the text and title types draw on BorderColor and BkColor, and ImageButton also
        /// uses the image and pressed/hovered colour properties.
        /// </summary>
        public enum ButtonType
        {
            SubButton,//子按钮
            MainButton,//主按钮(工具栏按钮)
            TitleButton,//标题按钮(窗口顶部标题栏)
            LabelText,//普通文本按钮
            LabelCheckText,//选中状态下会有下划线的文本按钮
            ImageButton//图片按钮
        }
        /// <summary>
        /// Starts as SubButton, the type the constructor applies its first style for.
        /// </summary>
        private ButtonType type = ButtonType.SubButton;
        /// <summary>
        /// 按钮类型
        /// </summary>
        public ButtonType Type
        {
            get { return type; }
            set
            {
                type = value;
                // LabelText, and an enabled LabelCheckText, restyle immediately on a type change
                // (the constructor styled the button as a SubButton); other types pick up their
                // look on the next paint through SetButtonStyle(mainState).
                if (type == ButtonType.LabelText)
                {
                    SetButtonStyle(ButtonState.Normal);
                }
                else if (type == ButtonType.LabelCheckText && enabled)
                {
                    SetButtonStyle(labelChecked ? ButtonState.Checked : ButtonState.UnChecked);
                }
                
            }
        }

        /// <summary>
        /// Copied into the control's Padding on each paint. Because the label docks to fill, it is
        /// inset by this width, and that ring shows the control's BackColor. With the default of 1
        /// and the designer size 71×56, the label sits at (1,1) and is 69×54.
        /// </summary>
        private Padding borderSizse = new Padding(1);

        /// <summary>
        /// 控件边框宽度
        /// </summary>
        public Padding Border
        {
            get { return borderSizse; }
            set { borderSizse = value; }
        }



        private string buttonText = "";
        /// <summary>
        /// 按钮上的文本，仅主按钮和子按钮有效
        /// </summary>
        public string ButtonText
        {
            get { return buttonText; }
            set
            {
                // The label receives this value only when OnPaint copies it across.
                buttonText = value;
                this.Update();
            }
        }

        /// <summary>
        /// 填充
        /// </summary>
        private Padding padding = new Padding(12, 6, 12, 6);
        /// <summary>
        /// The label's inner padding, copied on each paint. With the default 12,6,12,6 and a 69×54
        /// label, the text is laid out in a 45×42 area.
        /// </summary>
        public Padding Padding_Padding
        {
            get { return padding; }
            set { padding = value; }
        }

        /// <summary>
        /// Only SetImage reads this image and its pressed and normal siblings, so they take effect
        /// only for the ImageButton type.
        /// </summary>
        private Image hoveredImage;
        /// <summary>
        /// 当按钮类型为TitleButton时，需要设置悬浮图片
        /// </summary>
        public Image HoveredImage
        {
            get { return hoveredImage; }
            set { hoveredImage = value; }
        }

        private Image pressedImage;
        /// <summary>
        /// 当按钮类型为TitleButton时，需要设置按下图片
        /// </summary>
        public Image PressedImage
        {
            get { return pressedImage; }
            set { pressedImage = value; }
        }

        private Image normalImage;
        /// <summary>
        /// 当按钮类型为TitleButton时，需要设置默认图片
        /// </summary>
        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; }
        }

        /// <summary>
        /// Bundles a font, border and background colour. The constructor assigns all three
        /// auto-properties.
        /// </summary>
        public struct ColorGroup
        {
            public Color fontColor { get; set; }

            public Color borderColor { get; set; }

            public Color backgroundColor { get; set; }
            //构造体方法
            public ColorGroup(Color font, Color border, Color background)
            {
                this.fontColor = font;
                this.borderColor = border;
                this.backgroundColor = background;
            }
        }

        /// <summary>
        /// SetButtonStyle receives one of these and stores it in mainState. Only LabelCheckText
        /// gives Checked and UnChecked their own look. The other routines send them to their
        /// default branch or ignore the state.
        /// </summary>
        public enum ButtonState
        {
            Normal,   //一般状态
            Pressed,  //按下状态
            Hovered,  //鼠标移入状态
            Disabled,  //不可用状态
            Checked,  //选中状态
            UnChecked  //未选中状态
        }

        /// <summary>
        /// 默认边距 颜色
        /// </summary>
        private Color borderColor = ColorTranslator.FromHtml("#F0F0F0");
        /// <summary>
        /// Colours the padding ring (the control's BackColor) for LabelText, TitleButton and
        /// ImageButton in Normal. Where the fill gets this colour too, as in most LabelCheckText
        /// states, no border is visible. SubButton and MainButton ignore it.
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// 默认背景颜色
        /// </summary>
        private Color bkColor = ColorTranslator.FromHtml("#00AAFF");
        /// <summary>
        /// Fills the label for ImageButton in Normal. It also colours the text for LabelText in
        /// Normal and in its default branch, and for LabelCheckText's default branch.
        /// </summary>
        public Color BkColor
        {
            get { return bkColor; }
            set { bkColor = value; }
        }

        /// <summary>
        /// 按下按钮边距颜色
        /// </summary>
        private Color pressedBorderColor = ColorTranslator.FromHtml("#00AAFF");
        /// <summary>
        /// SetImage is the only reader of the pressed and hovered border and background colours,
        /// for the ImageButton type's Pressed and Hovered states.
        /// </summary>
        public Color PressedBorderColor
        {
            get {return pressedBorderColor; }
            set { pressedBorderColor = value; }
        }

        private Color hoveredBorderColor = ColorTranslator.FromHtml("#00AAFF");
        public Color HoveredBorderColor
        {
            get { return hoveredBorderColor; }
            set { hoveredBorderColor = value; }
        }

        private Color hoveredBkColor = ColorTranslator.FromHtml("#00AAFF");
        public Color HoveredBkColor
        {
            get { return hoveredBkColor; }
            set { hoveredBkColor = value; }
        }

        /// <summary>
        /// 按下后背景色
        /// </summary>
        private Color pressedBkColor = ColorTranslator.FromHtml("#00AAFF");
        public Color PressedBkColor
        {
            get { return pressedBkColor; }
            set { pressedBkColor = value; }
        }

        /// <summary>
        /// 字体格式
        /// </summary>
        private Font labelFont = new Font("微软雅黑", 10);
        /// <summary>
        /// Assigned to the label on every paint, so it replaces the designer's 12-pixel font.
        /// </summary>
        public Font LabelFont
        {
            get { return labelFont; }
            set { labelFont = value; }
        }

        private bool disabled = false;
        /// <summary>
        /// 按钮不可用
        /// </summary>
        public bool Disabled
        {
            get { return disabled; }
            set { 
                disabled = value;
                // Disabled and Enabled1 keep this pair of fields as opposites and restyle at once.
                // The mouse handlers check Enabled1, so a disabled button keeps its Disabled look
                // under hover and press. The inherited Control.Enabled is separate and is handled
                // by pushButton_EnabledChanged.
                enabled = !disabled;
                if (disabled)
                {
                    SetButtonStyle(ButtonState.Disabled);
                }
                else
                {
                    SetButtonStyle(ButtonState.Normal);
                }
                
            }
        }

        private bool enabled = true;
        public bool Enabled1
        {
            get { return enabled; }
            set {
                // Setting Enabled1 true has the same effect as setting Disabled false. Re-enabling
                // goes to Normal even for the checkable text type.
                enabled = value;
                disabled = !enabled;
                if (enabled)
                {
                    SetButtonStyle(ButtonState.Normal);
                }
                else
                {
                    SetButtonStyle(ButtonState.Disabled);
                }
            }
        }

        private bool labelChecked = false;
        /// <summary>
        /// 文本框选中
        /// </summary>
        public bool LabelChecked
        {
            get { return labelChecked; }
            set
            {
                // labelUnChecked always holds the inverse. Only the LabelCheckText type restyles
                // here. Other types just store the flag, which the Type setter and the mouse-up
                // and mouse-leave handlers read later.
                labelChecked = value;
                labelUnChecked = !labelChecked;
                if (this.type == ButtonType.LabelCheckText)
                {
                    if (labelChecked)
                    {
                        SetButtonStyle(ButtonState.Checked);
                    }
                    else
                    {
                        SetButtonStyle(ButtonState.UnChecked);
                    }
                }
            }
        }

        private bool labelUnChecked = true;
        /// <summary>
        /// 文本框取消选中
        /// </summary>
        public bool LabelUnChecked
        {
            get { return labelUnChecked; }
            set
            {
                // Inverse setter of LabelChecked: LabelUnChecked = true has the same effect as
                // LabelChecked = false.
                labelUnChecked = value;
                labelChecked = !labelUnChecked;
                if (this.type == ButtonType.LabelCheckText)
                {
                    if (labelUnChecked)
                    {
                        SetButtonStyle(ButtonState.UnChecked);
                    }
                    else
                    {
                        SetButtonStyle(ButtonState.Checked);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The state last passed to SetButtonStyle. OnPaint reapplies it, so colour and image
        /// property changes appear on the next paint. Writing this field directly also waits for
        /// that paint.
        /// </summary>
        public ButtonState mainState = ButtonState.Normal;
        /// <summary>
        /// Outlined look: the ring and text share a colour over a white fill, except in Pressed,
        /// which fills solid behind white text. Checked and UnChecked reach default, which repeats
        /// the Disabled colours. Returns true in every case.
        /// </summary>
        public bool SubButtonStyle(ButtonState state)
        {
            Color colorFont = new Color();
            Color colorBK=new Color();
            Color colorFill = new Color();
            switch (state)
            {
                case ButtonState.Normal:
                    colorFont = ColorTranslator.FromHtml("#1892f0");
                    colorBK = ColorTranslator.FromHtml("#1892f0");
                    colorFill = ColorTranslator.FromHtml("#FFFFFF");
                    break;
                case ButtonState.Pressed:
                    colorFont = ColorTranslator.FromHtml("#ffffff");
                    colorBK = ColorTranslator.FromHtml("#007cdb");
                    colorFill = ColorTranslator.FromHtml("#007cdb");
                    break;
                case ButtonState.Hovered:
                    colorFont = ColorTranslator.FromHtml("#60b1f0");
                    colorBK = ColorTranslator.FromHtml("#60b1f0");
                    colorFill = ColorTranslator.FromHtml("#FFFFFF");
                    break;
                case ButtonState.Disabled:
                    colorFont = ColorTranslator.FromHtml("#a8d1f0");
                    colorBK = ColorTranslator.FromHtml("#a8d1f0");
                    colorFill = ColorTranslator.FromHtml("#FFFFFF");
                    break;
                default:
                    colorFont = ColorTranslator.FromHtml("#a8d1f0");
                    colorBK = ColorTranslator.FromHtml("#a8d1f0");
                    colorFill = ColorTranslator.FromHtml("#FFFFFF");
                    break;
            }
            this.BackColor = colorBK;
            this.Text.BackColor = colorFill;
            this.Text.ForeColor = colorFont;
            return true;
        }
        /// <summary>
        /// 设置主按钮的形态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool MainButtonStyle(ButtonState state)
        {
            // Ring and fill share one colour in every branch, so the main button looks solid. As
            // with SubButtonStyle, a direct call leaves mainState untouched, so the next OnPaint
            // brings back the recorded state's colours.
            Color colorFont = new Color();
            Color colorBK = new Color();
            Color colorFill = new Color();
            switch (state)
            {
                case ButtonState.Normal:
                    colorFont = ColorTranslator.FromHtml("#ffffff");
                    colorBK = ColorTranslator.FromHtml("#1892f0");
                    colorFill = ColorTranslator.FromHtml("#1892F0");
                    break;
                case ButtonState.Pressed:
                    colorFont = ColorTranslator.FromHtml("#ffffff");
                    colorBK = ColorTranslator.FromHtml("#007cdb");
                    colorFill = ColorTranslator.FromHtml("#007cdb");
                    break;
                case ButtonState.Hovered:
                    colorFont = ColorTranslator.FromHtml("#ffffff");
                    colorBK = ColorTranslator.FromHtml("#60b1f0");
                    colorFill = ColorTranslator.FromHtml("#60b1f0");
                    break;
                case ButtonState.Disabled:
                    colorFont = ColorTranslator.FromHtml("#ffffff");
                    colorBK = ColorTranslator.FromHtml("#a8d1f0");
                    colorFill = ColorTranslator.FromHtml("#a8d1f0");
                    break;
                default:
                    colorFont = ColorTranslator.FromHtml("#ffffff");
                    colorBK = ColorTranslator.FromHtml("#90c6f0");
                    colorFill = ColorTranslator.FromHtml("#90c6f0");
                    break;

            }

            //Background
            this.BackColor = colorBK;
            this.Text.BackColor = colorFill;
            this.Text.ForeColor = colorFont;
            return true;
        }

        /// <summary>
        /// constructor
        /// </summary>
        public pushButton()
        {
            // Creates the label, which the event wiring and the first style call below both need.
            InitializeComponent();

            SetStyle(ControlStyles.StandardDoubleClick, true);

            // The label covers the control except for the padding ring, so most clicks land on it.
            // Forwarding to base.OnClick and base.OnDoubleClick raises this control's own Click
            // and DoubleClick events.
            this.Text.Click += (sender, e) => base.OnClick(e);
            this.Text.DoubleClick += (sender, e) => base.OnDoubleClick(e);

            // UserPaint, AllPaintingInWmPaint and DoubleBuffer give one buffered paint pass.
            // ResizeRedraw repaints on resize so OnPaint reapplies the style. Selectable lets
            // Select() in the mouse-down handler take the focus.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            //设置选中或未选中状态

            if (this.type == ButtonType.LabelCheckText)
            {

                SetButtonStyle(ButtonState.UnChecked);
            }
            else
            {
                SetButtonStyle(ButtonState.Normal);
            }


        }
        /// <summary>
        /// 设置按钮的样式
        /// </summary>
        /// <param name="state"></param>
        private void SetButtonStyle(ButtonState state)
        {
            // Must be recorded before the dispatch below, because SetImage reads mainState rather
            // than taking the state as a parameter.
            mainState = state;
            switch (type)
            {
                case ButtonType.SubButton:
                    SubButtonStyle(state);
                    SetLabelTextAlign(false);
                    break;
                case ButtonType.MainButton:
                    MainButtonStyle(state);
                    SetLabelTextAlign(false);
                    break;
                case ButtonType.TitleButton:
                    TitleButtonStyle(state);
                    SetLabelTextAlign(false);
                    break;
                case ButtonType.LabelText:
                    // LabelTextStyle sets left alignment itself, so this branch has no centring
                    // call.
                    LabelTextStyle(state);

                    break;
                case ButtonType.LabelCheckText:
                    LabelCheckedTextStyle(state);
                    SetLabelTextAlign(false);
                    break;
                case ButtonType.ImageButton:
                    SetImage();
                    SetLabelTextAlign(false);
                    break;
                default:
                    break;
            }
        }



        #region 设置样式
        /// <summary>
        /// CheckedText的状态设置
        /// </summary>
        /// <param name="state"></param>
        private void LabelCheckedTextStyle(ButtonState state)
        {

            // In every state except Normal, ring and fill both take BorderColor, so no border
            // shows and only the text colour marks the state. Normal is white on white. The
            // default branch runs only for values outside the named states.
            switch (state)
            {
                case ButtonState.Normal:
                    this.BackColor =Color.White;
                    this.Text.BackColor = Color.White;
                    this.Text.ForeColor = ColorTranslator.FromHtml("#1892F0");
                    break;
                case ButtonState.Pressed:
                    this.BackColor = this.borderColor;
                    this.Text.BackColor = this.borderColor;
                    this.Text.ForeColor = ColorTranslator.FromHtml("#007cdb");
                    break;
                case ButtonState.Hovered:
                    this.BackColor =this.borderColor;
                    this.Text.BackColor =this.borderColor;
                    this.Text.ForeColor = ColorTranslator.FromHtml("#60b1f0");
                    break;
                case ButtonState.Disabled:
                    this.BackColor =this.borderColor;
                    this.Text.BackColor =this.borderColor;
                    this.Text.ForeColor = ColorTranslator.FromHtml("#90c6f0");
                    break;
                case ButtonState.UnChecked:
                    this.BackColor =this.borderColor;
                    this.Text.BackColor = this.borderColor;
                    this.Text.ForeColor = Color.Black;
                    break;
                case ButtonState.Checked:
                    this.BackColor =this.borderColor;
                    this.Text.BackColor = this.borderColor;
                    this.Text.ForeColor = ColorTranslator.FromHtml("#007cdb");
                    break;
                default:
                    this.BackColor = this.borderColor;
                    this.Text.BackColor =this.borderColor;
                    this.Text.ForeColor = BkColor;
                    break;
            }
        }
        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="state">状态</param>
        private void LabelTextStyle(ButtonState state)
        {
            // Normal shows a BorderColor ring around a white fill with BkColor text. Pressed and
            // Hovered assign nothing, so the previous state's colours stay on screen. Checked and
            // UnChecked take the default branch.
            switch (state)
            {
                case ButtonState.Normal:
                    this.BackColor = borderColor;
                    this.Text.BackColor = Color.White;
                    this.Text.ForeColor = BkColor;
                    break;
                case ButtonState.Pressed:
            
                    break;
                case ButtonState.Hovered:
                    break;
                case ButtonState.Disabled://禁用状态
                    this.BackColor = borderColor;
                    this.Text.BackColor = borderColor;
                    this.Text.ForeColor = ColorTranslator.FromHtml("#CCCCCC");
                    break;
                default:
                    this.BackColor = borderColor;
                    this.Text.BackColor = borderColor;
                    this.Text.ForeColor = BkColor;
                    break;
            }

            // Runs after every branch, so LabelText text stays left-aligned in all states.
            SetLabelTextAlign(true);
        }
        /// <summary>
        /// 设置标题按钮状态
        /// </summary>
        /// <param name="state"></param>
        private void TitleButtonStyle(ButtonState state)
        {
            // The state is ignored. Ring and fill both get BorderColor, so a title button has no
            // visible border and looks the same in every state.
            this.BackColor = borderColor;
            this.Text.BackColor = borderColor;
        }
        /// <summary>
        /// 设置label的对齐方式，居左（仅LabelText类型的文本有效）或者居中
        /// </summary>
        /// <param name="alignLeft"></param>
        private void SetLabelTextAlign(bool alignLeft)
        {
            // SetButtonStyle passes false for every type except LabelText; only LabelTextStyle
            // passes true.
            if (alignLeft)
            {//左对齐
                this.Text.TextAlign = ContentAlignment.MiddleLeft;
            }
            else
            {//居中对齐
                this.Text.TextAlign = ContentAlignment.MiddleCenter;
            }

        }
        #endregion

        /// <summary>
        /// 控件重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Each paint copies the font, text and both paddings onto the label and then reapplies
            // mainState. Setters that only store a field, such as the colours, images, Border,
            // Padding_Padding and LabelFont, therefore appear on screen from the next paint on.
            base.OnPaint(e);
            this.Text.Font = LabelFont;
            this.Text.Text = buttonText;
            this.Padding = borderSizse;
            this.Text.Padding = Padding_Padding;
            SetButtonStyle(mainState);
        }
        /// <summary>
        /// 设置图片
        /// </summary>
        private void SetImage()
        {
            // Pressed and Hovered use their own image, ring and fill colours. Normal puts a
            // BorderColor ring around a BkColor fill. If an image property is null, the label
            // shows no image in that state.
            switch (mainState)
            {
              
                case ButtonState.Normal:
                    Text.Image=normalImage;
                    this.BackColor = borderColor;
                    this.Text.BackColor = BkColor;
                    break;
                case ButtonState.Pressed:
                    Text.Image = pressedImage;
                    this.Text.BackColor = pressedBkColor;
                    this.BackColor = pressedBorderColor;
             
                    break;
                case ButtonState.Hovered:
                    Text.Image = hoveredImage;
                    this.Text.BackColor = hoveredBkColor;
                    this.BackColor = hoveredBorderColor;
                    break;
                default:
                    // Disabled, Checked and UnChecked get a grey border and keep the normal image.
                    this.BackColor = ColorTranslator.FromHtml("#D9D9D9");
                    Text.Image = normalImage;
                    break;

            }
        }

        #region 事件
        private void Text_MouseDown(object sender, MouseEventArgs e)
        {
            // A press takes the focus, as a button's does, so the control that had it is left
            // (its Leave handlers and in-place edits finish) before Click runs.
            Select();

            // Enabled1 reads the enabled field, not Control.Enabled. When it is false, no new
            // state is set and the repaint below redraws the Disabled state already recorded.
            if (Enabled1)
            {
                this.SetButtonStyle(ButtonState.Pressed);
            }

            // Invalidate marks the control for repainting and Update paints it synchronously, so
            // OnPaint reapplies the new mainState before the handler returns.
            this.Invalidate();
            this.Update();
        }

        private void Text_MouseEnter(object sender, EventArgs e)
        {
            // Hover is driven by the label's MouseEnter. The label covers all of the control
            // except the padding ring.
            if (Enabled1)
            {
                this.SetButtonStyle(ButtonState.Hovered);
            }
            this.Invalidate();
            this.Update();
        }

        private void Text_MouseLeave(object sender, EventArgs e)
        {
            // An enabled checkable text button returns to its Checked or UnChecked look on leave
            // instead of Normal, and returns early without the forced repaint below; a disabled
            // one keeps its Disabled look.
            if (type == ButtonType.LabelCheckText && Enabled1)
            {
                SetButtonStyle(labelChecked ? ButtonState.Checked : ButtonState.UnChecked);
                return;
            }
            if (Enabled1)
            {
               
                SetButtonStyle(ButtonState.Normal);

            }
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Releasing the mouse returns to Normal (a checkable text button to its Checked or
        /// UnChecked look) even if the pointer is still over the label, so the hover look does not
        /// come back until it re-enters.
        /// </summary>
        private void Text_MouseUp(object sender, MouseEventArgs e)
        {
            if (Enabled1)
            {
                // Worked cases: a MainButton gets Normal; LabelCheckText with LabelChecked true
                // gets Checked, and with it false gets UnChecked.
                SetButtonStyle(type != ButtonType.LabelCheckText ? ButtonState.Normal : labelChecked ? ButtonState.Checked : ButtonState.UnChecked);
            }
            this.Invalidate();
            this.Update();

        }

        private void pushButton_EnabledChanged(object sender, EventArgs e)
        {
            // InitializeComponent wires this handler to the control's own EnabledChanged, so
            // sender is this control.
            UserControl control = (UserControl)sender;
            // Follows the inherited Enabled and leaves the enabled and disabled fields as they
            // were. Re-enabling always restyles to Normal, including for LabelCheckText, until a
            // mouse-up, mouse-leave or LabelChecked set restores its Checked or UnChecked look.
            if (control.Enabled)
            {
                this.SetButtonStyle(ButtonState.Normal);
            }

            else
            {
                this.SetButtonStyle(ButtonState.Disabled);
            }
            this.Invalidate();
            this.Update();
        }
        #endregion

        
    }
}
