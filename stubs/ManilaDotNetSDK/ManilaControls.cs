// Stand-in for the third-party Windows Mobile UI library MichyPrima.ManilaDotNetSDK, which no
// registry serves: its controls, built on the Windows Forms controls that Mono runs, with only the
// members that ShortenMobile uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MichyPrima.ManilaDotNetSDK
{
    /// <summary>
    /// The title bar across the top of the window.
    /// </summary>
    public class ManilaHeader : Control
    {
        private float _textSize = 12F;

        public ManilaHeader()
        {
            BackColor = Color.FromArgb(48, 48, 48);
            ForeColor = Color.White;
        }

        public float TextSize
        {
            get { return _textSize; }
            set { _textSize = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Font font = new Font(Font.FontFamily, TextSize, FontStyle.Bold))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, font, brush, 4, (Height - font.Height) / 2);
            }
        }
    }

    /// <summary>
    /// A list that shows its items from top to bottom in the order they were added, each as wide
    /// as the list, and scrolls when they don't fit.
    /// </summary>
    public class KListControl : FlowLayoutPanel
    {
        public KListControl()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
        }

        /// <summary>
        /// The fastest speed of the device's finger scrolling; the scroll bar here doesn't need it.
        /// </summary>
        public int MaxVelocity { get; set; }

        public ControlCollection Items
        {
            get { return Controls; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.Margin = Padding.Empty;
            base.OnControlAdded(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Room is kept for the vertical scroll bar, so no horizontal one is needed.
            foreach (Control item in Controls)
                item.Width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            base.OnLayout(levent);
        }
    }

    /// <summary>
    /// A section title in the list.
    /// </summary>
    public class ManilaPanelSeparatorItem : Control
    {
        public ManilaPanelSeparatorItem()
        {
            Height = 26;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Font font = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(Text, font, Brushes.DimGray, 4, 6);
            }
            e.Graphics.DrawLine(Pens.DimGray, 4, Height - 2, Width - 4, Height - 2);
        }
    }

    /// <summary>
    /// An on/off switch; a click flips it.
    /// </summary>
    public class ManilaOnOffSwitch : Control
    {
        public enum Status { Off, On }

        public delegate void StatusChangedEventHandler(object sender, Status status);

        /// <summary>
        /// Raised when <see cref="CurrentStatus"/> changes, not when it is set to the status it has.
        /// </summary>
        public event StatusChangedEventHandler StatusChanged;

        private Status _currentStatus;

        public Status CurrentStatus
        {
            get { return _currentStatus; }
            set
            {
                if (_currentStatus != value)
                {
                    _currentStatus = value;
                    Invalidate();
                    if (StatusChanged != null)
                        StatusChanged(this, value);
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            CurrentStatus = CurrentStatus == Status.On ? Status.Off : Status.On;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(Width - 58, (Height - 22) / 2, 50, 22);
            bool on = CurrentStatus == Status.On;
            e.Graphics.FillRectangle(on ? Brushes.SeaGreen : Brushes.Gray, bounds);
            StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            e.Graphics.DrawString(on ? "ON" : "OFF", Font, Brushes.White, bounds, centered);
        }
    }

    /// <summary>
    /// A list row with a main and a secondary text beside its on/off switch.
    /// </summary>
    public class ManilaPanelOnOffItem : ManilaOnOffSwitch
    {
        private string _mainText;
        private string _secondaryText;

        public ManilaPanelOnOffItem()
        {
            Height = 44;
        }

        public string MainText
        {
            get { return _mainText; }
            set { _mainText = value; Invalidate(); }
        }

        public string SecondaryText
        {
            get { return _secondaryText; }
            set { _secondaryText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Font font = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(MainText, font, Brushes.Black, 4, 4);
            }
            e.Graphics.DrawString(SecondaryText, Font, Brushes.DimGray, 4, 22);
            base.OnPaint(e);
        }
    }

    /// <summary>
    /// A list row holding one centered button, shown in the row's font.
    /// </summary>
    public class ManilaPanelButtonItem : Control
    {
        public delegate void ClickEventHandler(object sender);

        /// <summary>
        /// Raised when the button is clicked.
        /// </summary>
        public new event ClickEventHandler OnClick;

        private readonly Button _button = new Button();

        public ManilaPanelButtonItem()
        {
            Controls.Add(_button);
            _button.Click += delegate
            {
                if (OnClick != null)
                    OnClick(this);
            };
        }

        public string ButtonText
        {
            get { return _button.Text; }
            set { _button.Text = value; }
        }

        public Size ButtonSize
        {
            get { return _button.Size; }
            set { _button.Size = value; }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            _button.Location = new Point((Width - _button.Width) / 2, (Height - _button.Height) / 2);
            base.OnLayout(levent);
        }
    }
}
