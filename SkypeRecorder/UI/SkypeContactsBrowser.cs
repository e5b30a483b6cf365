/*
 * Lists contacts from a bound DataView in a read-only grid and narrows the list as the user types
 * in a search box. The host supplies the view through DataSourceView, which feeds a BindingSource
 * that the grid is bound to. On each tick, the enabled timer rebuilds a RowFilter on FullName from
 * the search text. GetSelectedRows hands back the typed rows behind the selected grid rows, and a
 * double-click asks the hosting form to confirm as if OK were pressed.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SkypeRecorder.Core.Data;

#endregion

namespace SkypeRecorder.UI
{
    public class SkypeContactsBrowser : UserControl
    {
        private DataView _dataSourceView;

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private TextBox txtFind;
        private PictureBox pictureBox1;
        private DataGridView contactsGridView;
        private Panel panel2;
        private BindingSource bindingSource1;
        private Timer _timer;
        private DataGridViewImageColumn colRecordTypeImg;
        private DataGridViewTextBoxColumn colSkypeName;
        private Panel panel3;

        public SkypeContactsBrowser()
        {
            InitializeComponent();
        }

        public DataView DataSourceView
        {
            get { return _dataSourceView; }
            set
            {
                _dataSourceView = value;
                bindingSource1.DataSource = _dataSourceView;
            }
        }

        /// <summary>
        /// Returns null, never an empty array, both when nothing is selected and when no selected
        /// row is backed by a SkypeContactListRow.
        /// </summary>
        public HistoryDataSet.SkypeContactListRow[] GetSelectedRows()
        {
            if (contactsGridView.SelectedRows.Count == 0)
            {
                return null;
            }
            List<HistoryDataSet.SkypeContactListRow> listOfSelectedRows = new List<HistoryDataSet.SkypeContactListRow>();

            foreach (object obj in contactsGridView.SelectedRows)
            {
                var selectedRow = obj as DataGridViewRow;

                if (selectedRow != null)
                {
                    var rowView = selectedRow.DataBoundItem as DataRowView;

                    if (rowView != null)
                    {
                        var row = rowView.Row as HistoryDataSet.SkypeContactListRow;

                        if (row != null)
                        {
                            listOfSelectedRows.Add(row);
                        }
                    }
                }
            }

            return listOfSelectedRows.Count > 0 ? listOfSelectedRows.ToArray() : null;
        }

        /// <summary>
        /// Makes user text literal inside a DataView LIKE pattern: wildcard and bracket characters
        /// are wrapped in brackets, and a single quote is doubled so it stays inside the quoted
        /// literal. For example, 50% becomes 50[%] and O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeLikeValue(string valueWithoutWildcards)
        {
            var sb = new StringBuilder();
            foreach (var c in valueWithoutWildcards)
            {
                switch (c)
                {
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Typing "ann" yields ([FullName] LIKE '%ann%'), a contains match; empty text yields an
        /// empty filter, which shows every row.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            string filterToken = txtFind.Text;
            string filter = string.Empty;

            if (!string.IsNullOrEmpty(filterToken))
            {
                filter += "([FullName] LIKE '%" + EscapeLikeValue(filterToken) + "%')";
            }

            // Assigning only when the text differs avoids re-filtering the view on every tick; a
            // null view leaves filtering off until one is set.
            if (_dataSourceView != null && _dataSourceView.RowFilter != filter)
            {
                _dataSourceView.RowFilter = filter;
            }
        }

        private void ContactsGridViewDoubleClick(object sender, EventArgs e)
        {
            // Only a SkypeContactsBrowserForm host is acted on; in any other form the double-click
            // does nothing.
            var form = FindForm() as SkypeContactsBrowserForm;

            if (form != null)
            {
                form.BtnOkClick(this, EventArgs.Empty);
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
            this.components = new System.ComponentModel.Container();
            var headerCellStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            var rowHeaderCellStyle = new DataGridViewCellStyle();
            var skypeNameCellStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.txtFind = new TextBox();
            this.panel2 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.contactsGridView = new DataGridView();
            this.colRecordTypeImg = new DataGridViewImageColumn();
            this.colSkypeName = new DataGridViewTextBoxColumn();
            this.bindingSource1 = new BindingSource(this.components);
            this._timer = new Timer(this.components);
            this.panel3 = new Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.contactsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.bindingSource1)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtFind);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(5, 3, 2, 2);
            this.panel1.Size = new Size(307, 22);
            this.panel1.TabIndex = 0;

            this.txtFind.BorderStyle = BorderStyle.None;
            this.txtFind.Dock = DockStyle.Fill;
            this.txtFind.Location = new Point(32, 3);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new Size(271, 13);
            this.txtFind.TabIndex = 1;

            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(21, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(11, 15);
            this.panel2.TabIndex = 2;

            this.pictureBox1.Dock = DockStyle.Left;
            this.pictureBox1.Image = SkypeRecorder.Properties.Resources.ZoomHS;
            this.pictureBox1.Location = new Point(5, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 15);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;

            this.contactsGridView.AllowUserToAddRows = false;
            this.contactsGridView.AllowUserToDeleteRows = false;
            this.contactsGridView.AutoGenerateColumns = false;
            this.contactsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.contactsGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.contactsGridView.BackgroundColor = Color.White;
            this.contactsGridView.BorderStyle = BorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.White;
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.contactsGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.contactsGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.contactsGridView.Columns.AddRange(new DataGridViewColumn[]
                                                       {
                                                           this.colRecordTypeImg,
                                                           this.colSkypeName
                                                       });
            this.contactsGridView.DataSource = this.bindingSource1;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = Color.FromArgb(198, 223, 255);
            defaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.contactsGridView.DefaultCellStyle = defaultCellStyle;
            this.contactsGridView.Dock = DockStyle.Fill;
            this.contactsGridView.GridColor = Color.FromArgb(140, 190, 255);
            this.contactsGridView.Location = new Point(0, 0);
            this.contactsGridView.Name = "contactsGridView";
            this.contactsGridView.ReadOnly = true;
            rowHeaderCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = SystemColors.Control;
            rowHeaderCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
            rowHeaderCellStyle.ForeColor = SystemColors.WindowText;
            rowHeaderCellStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderCellStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderCellStyle.WrapMode = DataGridViewTriState.True;
            this.contactsGridView.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.contactsGridView.RowHeadersVisible = false;
            this.contactsGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.contactsGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.contactsGridView.Size = new Size(305, 126);
            this.contactsGridView.TabIndex = 2;
            this.contactsGridView.DoubleClick += this.ContactsGridViewDoubleClick;

            this.colRecordTypeImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colRecordTypeImg.DataPropertyName = "OnlineStatusImage";
            this.colRecordTypeImg.Frozen = true;
            this.colRecordTypeImg.HeaderText = "";
            this.colRecordTypeImg.Name = "colRecordTypeImg";
            this.colRecordTypeImg.ReadOnly = true;
            this.colRecordTypeImg.Resizable = DataGridViewTriState.False;
            this.colRecordTypeImg.Width = 18;

            this.colSkypeName.DataPropertyName = "FullName";
            skypeNameCellStyle.WrapMode = DataGridViewTriState.True;
            this.colSkypeName.DefaultCellStyle = skypeNameCellStyle;
            this.colSkypeName.HeaderText = "Skype name";
            this.colSkypeName.Name = "colSkypeName";
            this.colSkypeName.ReadOnly = true;
            this.colSkypeName.SortMode = DataGridViewColumnSortMode.NotSortable;

            this._timer.Enabled = true;
            this._timer.Tick += this.TimerTick;

            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.contactsGridView);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 22);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(307, 128);
            this.panel3.TabIndex = 3;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "SkypeContactsBrowser";
            this.Size = new Size(307, 150);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.contactsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.bindingSource1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
