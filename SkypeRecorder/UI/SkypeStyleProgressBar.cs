/*
 * Draws a ten-segment horizontal level meter from picture boxes, with a one-pixel marker image
 * laid over it. Value, from 0 to 10, turns on that many segments from the left, using end-cap
 * images for the first and last segment and a middle image for the rest. VolumeValue, from 0 to
 * 100, slides the marker to a proportional X inside the segment row, and VolumeLevelVisible shows
 * or hides it. Both setters ignore an unchanged value and throw ArgumentOutOfRangeException
 * outside their range.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Properties;

#endregion

namespace SkypeRecorder.UI
{
    public class SkypeStyleProgressBar : UserControl
    {
        /// <summary>
        /// Loaded once and shared by every instance; GetImageByValue picks among these pairs.
        /// </summary>
        private static readonly System.Drawing.Image Bar01On = Resources.bar01On;
        private static readonly System.Drawing.Image Bar01Off = Resources.bar01Off;
        private static readonly System.Drawing.Image Bar03On = Resources.bar03On;
        private static readonly System.Drawing.Image Bar03Off = Resources.bar03Off;
        private static readonly System.Drawing.Image Bar02On = Resources.bar02On;
        private static readonly System.Drawing.Image Bar02Off = Resources.bar02Off;

        private readonly List<PictureBox> _imageList;
        private int _volumeValue;

        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox01;
        private PictureBox pictureBox02;
        private PictureBox pictureBox03;
        private PictureBox pictureBox05;
        private PictureBox pictureBox04;
        private PictureBox pictureBox09;
        private PictureBox pictureBox08;
        private PictureBox pictureBox07;
        private PictureBox pictureBox06;
        private PictureBox pictureBox10;
        private PictureBox pictureBoxVolume;

        public SkypeStyleProgressBar()
        {
            InitializeComponent();
            // Filled after InitializeComponent because the boxes are created there. The list runs
            // left to right, so index 0 is the leftmost segment and index 9 the rightmost.
            _imageList = new List<PictureBox>
                             {
                                 pictureBox01,
                                 pictureBox02,
                                 pictureBox03,
                                 pictureBox04,
                                 pictureBox05,
                                 pictureBox06,
                                 pictureBox07,
                                 pictureBox08,
                                 pictureBox09,
                                 pictureBox10
                             };
        }

        public bool VolumeLevelVisible
        {
            get { return pictureBoxVolume.Visible; }
            set { pictureBoxVolume.Visible = value; }
        }

        public int VolumeValue
        {
            get { return _volumeValue; }
            set
            {
                // already set to same value, do nothing
                if (_volumeValue == value)
                {
                    return;
                }

                // value is not between allowed limit: ex: 0 -> 100
                if (value < 0 || value > 100)
                {
                    throw new ArgumentOutOfRangeException(
                        string.Format("Value of '{0}' is not valid for 'VolumeValue'. 'VolumeValue' must be between '{1}' and '{2}'.",
                                      value, 0, 100));
                }
                _volumeValue = value;
                pictureBoxVolume.Location = new System.Drawing.Point(GetXByValue(_volumeValue),
                                                                     pictureBoxVolume.Location.Y);
            }
        }

        private int _value = 10;

        public int Value
        {
            get { return _value; }
            set
            {
                // already set to same value, do nothing
                if (_value == value)
                {
                    return;
                }

                // value is not between allowed limit: ex: 0 -> 10
                if (value < 0 || value > 10)
                {
                    throw new ArgumentOutOfRangeException(
                        string.Format("Value of '{0}' is not valid for 'Value'. 'Value' must be between '{1}' and '{2}'.",
                                      value, 0, 10));
                }
                _value = value;

                // Segment count is lit when value > count; for example, Value 3 lights indexes 0,
                // 1 and 2 and turns 3 to 9 off.
                for (var count = 0; count < 10; count++)
                {
                    _imageList[count].Image = GetImageByValue(count, value > count);
                }
            }
        }

        /// <summary>
        /// Maps 0 to 100 onto the segment row: the tens digit picks a segment and the units move
        /// within its width. For 37, index 3 is the box at X 75 with width 25, and 7 * 2.5 = 17.5
        /// truncates to 17, giving X 92. For 100 the index is clamped to 9, so the marker lands at
        /// 225 + 10 * 2.7 = 252, the right edge of the last segment.
        /// </summary>
        private int GetXByValue(int value)
        {
            var index = value / 10;
            index = index == 10 ? 9 : index;

            var pictureBox = _imageList[index];

            var remain = value - index * 10;

            return pictureBox.Location.X + (int) (remain * (pictureBox.Size.Width / 10.0));
        }

        /// <summary>
        /// Index 0 gets the left end-cap image, index 9 the right end-cap image and 1 to 8 the
        /// middle image; any other index returns null.
        /// </summary>
        private static System.Drawing.Image GetImageByValue(int value, bool onState)
        {
            switch (value)
            {
                case 0:
                    return onState ? Bar01On : Bar01Off;
                case 9:
                    return onState ? Bar03On : Bar03Off;
                default:
                    return value > 0 && value < 9 ? (onState ? Bar02On : Bar02Off) : null;
            }
        }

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
            this.pictureBoxVolume = new PictureBox();
            this.pictureBox10 = new PictureBox();
            this.pictureBox09 = new PictureBox();
            this.pictureBox08 = new PictureBox();
            this.pictureBox07 = new PictureBox();
            this.pictureBox06 = new PictureBox();
            this.pictureBox05 = new PictureBox();
            this.pictureBox04 = new PictureBox();
            this.pictureBox03 = new PictureBox();
            this.pictureBox02 = new PictureBox();
            this.pictureBox01 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox01)).BeginInit();
            this.SuspendLayout();

            this.pictureBoxVolume.Image = Resources.VolumeLevel;
            this.pictureBoxVolume.Location = new Point(2, 3);
            this.pictureBoxVolume.Name = "pictureBoxVolume";
            this.pictureBoxVolume.Size = new Size(1, 21);
            this.pictureBoxVolume.TabIndex = 10;
            this.pictureBoxVolume.TabStop = false;

            this.pictureBox10.Image = Resources.bar03On;
            this.pictureBox10.Location = new Point(225, 9);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new Size(27, 8);
            this.pictureBox10.TabIndex = 9;
            this.pictureBox10.TabStop = false;

            this.pictureBox09.Image = Resources.bar02On;
            this.pictureBox09.Location = new Point(200, 9);
            this.pictureBox09.Name = "pictureBox09";
            this.pictureBox09.Size = new Size(25, 8);
            this.pictureBox09.TabIndex = 8;
            this.pictureBox09.TabStop = false;

            this.pictureBox08.Image = Resources.bar02On;
            this.pictureBox08.Location = new Point(175, 9);
            this.pictureBox08.Name = "pictureBox08";
            this.pictureBox08.Size = new Size(25, 8);
            this.pictureBox08.TabIndex = 7;
            this.pictureBox08.TabStop = false;

            this.pictureBox07.Image = Resources.bar02On;
            this.pictureBox07.Location = new Point(150, 9);
            this.pictureBox07.Name = "pictureBox07";
            this.pictureBox07.Size = new Size(25, 8);
            this.pictureBox07.TabIndex = 6;
            this.pictureBox07.TabStop = false;

            this.pictureBox06.Image = Resources.bar02On;
            this.pictureBox06.Location = new Point(125, 9);
            this.pictureBox06.Name = "pictureBox06";
            this.pictureBox06.Size = new Size(25, 8);
            this.pictureBox06.TabIndex = 5;
            this.pictureBox06.TabStop = false;

            this.pictureBox05.Image = Resources.bar02On;
            this.pictureBox05.Location = new Point(100, 9);
            this.pictureBox05.Name = "pictureBox05";
            this.pictureBox05.Size = new Size(25, 8);
            this.pictureBox05.TabIndex = 4;
            this.pictureBox05.TabStop = false;

            this.pictureBox04.Image = Resources.bar02On;
            this.pictureBox04.Location = new Point(75, 9);
            this.pictureBox04.Name = "pictureBox04";
            this.pictureBox04.Size = new Size(25, 8);
            this.pictureBox04.TabIndex = 3;
            this.pictureBox04.TabStop = false;

            this.pictureBox03.Image = Resources.bar02On;
            this.pictureBox03.Location = new Point(50, 9);
            this.pictureBox03.Name = "pictureBox03";
            this.pictureBox03.Size = new Size(25, 8);
            this.pictureBox03.TabIndex = 2;
            this.pictureBox03.TabStop = false;

            this.pictureBox02.Image = Resources.bar02On;
            this.pictureBox02.Location = new Point(25, 9);
            this.pictureBox02.Name = "pictureBox02";
            this.pictureBox02.Size = new Size(25, 8);
            this.pictureBox02.TabIndex = 1;
            this.pictureBox02.TabStop = false;

            this.pictureBox01.Image = Resources.bar01On;
            this.pictureBox01.Location = new Point(2, 9);
            this.pictureBox01.Name = "pictureBox01";
            this.pictureBox01.Size = new Size(23, 8);
            this.pictureBox01.TabIndex = 0;
            this.pictureBox01.TabStop = false;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxVolume);
            this.Controls.Add(this.pictureBox10);
            this.Controls.Add(this.pictureBox09);
            this.Controls.Add(this.pictureBox08);
            this.Controls.Add(this.pictureBox07);
            this.Controls.Add(this.pictureBox06);
            this.Controls.Add(this.pictureBox05);
            this.Controls.Add(this.pictureBox04);
            this.Controls.Add(this.pictureBox03);
            this.Controls.Add(this.pictureBox02);
            this.Controls.Add(this.pictureBox01);
            this.Name = "SkypeStyleProgressBar";
            this.Size = new Size(256, 27);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox09)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox08)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox07)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox06)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox05)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox04)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox03)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox02)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox01)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
