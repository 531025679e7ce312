/*
 * Draws one loop address as a tile: a picture box fills the area, and a small label showing the
 * address number sits on top. The Selected, Highlighted and HighlightedPrimary setters each call
 * xSelectBG, which turns their combination into the tile's back colour, visible as the one-pixel
 * padding ring around the picture. Mouse events from the label and picture are re-raised as the
 * tile's own events, with coordinates shifted into the parent's space, so a container can handle
 * every tile's mouse input in one place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
	public class LoopAddress : UserControl
    {
		private bool selected;
		private bool highlighted;
        private bool primaryHighlighted;

        /// <summary>
        /// Both addresses are set only by the two-argument constructor; the parameterless one
        /// leaves them at 0.
        /// </summary>
        public readonly byte Address;
        public readonly byte SourceAddress;

        private IContainer components;
		protected System.Windows.Forms.PictureBox picIcon;
        protected System.Windows.Forms.Label lblAddress;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblAddress = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAddress
            // 
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAddress.Location = new System.Drawing.Point(1, 1);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(29, 18);
            this.lblAddress.TabIndex = 0;
            this.lblAddress.Text = "-";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAddress.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.lblAddress.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            this.lblAddress.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.lblAddress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.lblAddress.MouseHover += new System.EventHandler(this.OnMouseHover);
            this.lblAddress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // picIcon
            // 
            this.picIcon.BackColor = System.Drawing.Color.White;
            this.picIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picIcon.Location = new System.Drawing.Point(1, 1);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(50, 50);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            this.picIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.picIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            this.picIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.picIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.picIcon.MouseHover += new System.EventHandler(this.OnMouseHover);
            this.picIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // LoopAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.picIcon);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "LoopAddress";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(52, 52);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);

        }

		public bool Highlighted
		{
			get
			{
				return highlighted;
			}
			set
			{
				highlighted = value;
				xSelectBG();
			}
		}

        public bool HighlightedPrimary
        {
            get
            {
                return primaryHighlighted;
            }
            set
            {
                primaryHighlighted = value;
                xSelectBG();
            }
        }

		public bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
				xSelectBG();
			}
		}

	    /// <summary>
	    /// Sets the picture box colour, which is separate from the selection colour drawn around
	    /// it.
	    /// </summary>
	    public Color Background
		{
			get
			{
				return picIcon.BackColor;
			}
			set
			{
				picIcon.BackColor = value;
			}
		}

        public LoopAddress()
        {
            InitializeComponent();
        }

	    public LoopAddress(byte address, byte sourceAddress)
		{
			InitializeComponent();

	        Address = address;
            SourceAddress = sourceAddress;

			lblAddress.Text = address.ToString();
		}

		/// <summary>
		/// Selection takes precedence over highlighting. Selected gives Orange if also highlighted,
		/// else Yellow, and ignores the primary flag. Unselected and highlighted gives DeepPink
		/// when primary, else Pink. Nothing set gives White.
		/// </summary>
		void xSelectBG()
		{
            if (selected)
            {
                if (highlighted)
                {
                    this.BackColor = Color.Orange;
                }
                else
                {
                    this.BackColor = Color.Yellow;
                }
            }
            else
            {
                if (highlighted)
                {
                    if (primaryHighlighted)
                    {
                        this.BackColor = Color.DeepPink;
                    }
                    else
                    {
                        this.BackColor = Color.Pink;
                    }
                }
                else
                {
                    this.BackColor = Color.White;
                }
            }
		}
        
        protected override void OnResize(EventArgs e)
        {
            // The label font scales with tile height: a 52-pixel tile gives about 7.3 points.
            lblAddress.Font = new Font(lblAddress.Font.FontFamily, Height / 7.1f);
            
            base.OnResize(e);
        }

        protected void OnMouseClick(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            // sender must be a Control. Adds the child's offset and the tile's own offset: a click
            // at (5,4) in the label at (1,1), in a tile at (100,50), is reported as (106,55).
            OnMouseClick(new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left + Left, e.Y + c.Top + Top, e.Delta));
        }

        protected void OnMouseDown(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left + Left, e.Y + c.Top + Top, e.Delta));
        }

        protected void OnMouseHover(object sender, EventArgs e)
        {
            OnMouseHover(e);
        }

        protected void OnMouseUp(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left + Left, e.Y + c.Top + Top, e.Delta));
        }

        protected void OnMouseMove(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left + Left, e.Y + c.Top + Top, e.Delta));
        }

        void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            OnMouseDoubleClick(new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left + Left, e.Y + c.Top + Top, e.Delta));
        }
    }
}
