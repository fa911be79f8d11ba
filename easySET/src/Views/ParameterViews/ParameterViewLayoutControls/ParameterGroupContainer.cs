/*
 * Builds the panel for one parameter group. It is built either from a ParameterGroup definition
 * plus the domain model, or from a display name plus a dictionary of DataName to Data.
 * Left-to-right groups get one ParameterContainer per parameter, placed side by side in a
 * TableLayoutPanel. Other groups get a single ParameterContainer filling the space below an
 * optional headline. Every created container is also kept in a list, so change counting and value
 * updates reach them without walking the control tree. RefreshLayout recomputes the child minimum
 * sizes and column widths, then derives the group's own MinimumSize from them.
 */
namespace easySET.Views.ParameterViews.ParameterViewLayoutControls
{
    using easySET.LookupTablesXml;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ExchangeData.Enums;
    using ExchangeData.Objects;
    using DomainModel;
    using easySET.Views.ParameterViews.ParameterControls;

    public class ParameterGroupContainer : UserControl, IParameterContainer
    {
        #region private readonly variables

        /// <summary>
        /// Only the definition-based constructor sets this; with the dictionary constructor it
        /// stays null. It is passed to every ParameterContainer built from a ParameterGroup.
        /// </summary>
        private readonly IDomainModel _deviceModel;

        #endregion

        #region private variables

        /// <summary>
        /// Holds the same containers that sit in Controls or inside the table panel, in creation
        /// order. Recreated on each Init call.
        /// </summary>
        private List<ParameterContainer> _parameterContainers;

        private IContainer components;

        #endregion

        #region public properties

        /// <summary>   Gets or sets the maximum width of the maximum parameter name.
        ///             Maximum from all containing ParameterContainers </summary>
        ///
        /// <value> The width of the maximum parameter name. </value>
        public int MaxParameterNameWidth
        {
            get
            {
                // Scans only the group's direct child controls and keeps the largest
                // MaxParameterNameWidth among the ParameterContainers found there. With none found
                // the result is 0.
                var maxValue = 0;
                foreach (var item in this.Controls)
                {
                    if (item as ParameterContainer is {} curContainer && (maxValue < curContainer.MaxParameterNameWidth))
                    {
                        maxValue = curContainer.MaxParameterNameWidth;
                    }
                }
                return maxValue;
            }
            set
            {
                // Pushes one common name width to every ParameterContainer that is a direct child.
                foreach (var item in this.Controls)
                {
                    if (item is ParameterContainer asParameterContainer)
                    {
                        asParameterContainer.MaxParameterNameWidth = value;
                    }
                }
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Recomputed on every read by summing over all containers, so it reflects the latest
        /// state.
        /// </summary>
        public int CountOfChangedParameters => GetCountOfChangedParameters();

        public Size PreferredContainerSize { get; set; }

        #endregion

        #region Constuctor, Dispose

        public ParameterGroupContainer(ParameterGroup parameterGroup, IDomainModel deviceModel)
        {
            InitializeComponent();
            
            // Must be assigned before Init runs, because Init hands this model to each new
            // ParameterContainer.
            _deviceModel = deviceModel;
            Init(parameterGroup);
        }

        /// <summary>
        /// This path always adds a headline showing the given text as it is, and leaves the device
        /// model unset.
        /// </summary>
        public ParameterGroupContainer(string curParameterGroupName, Dictionary<DataName, Data> parameters, FlowDirection flowDirection)
        {
            InitializeComponent();

            Init(curParameterGroupName, parameters, flowDirection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region init methods

        /// <summary>
        /// The left and right padding of 10 set here is added to the width in RefreshLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Margin = new Padding(0);
            this.Name = "ParameterGroupContainer";
            this.Padding = new Padding(10, 5, 10, 0);
            this.Size = new Size(198, 60);
            this.ResumeLayout(false);
        }

        private void Init(ParameterGroup parameterGroupDefinition)
        {
            // Layout is suspended so the headline and containers are added in one batch and laid
            // out once at ResumeLayout.
            SuspendLayout();
            _parameterContainers = new List<ParameterContainer>();
            if (parameterGroupDefinition.FlowDirection == FlowDirection.LeftToRight)
            {
                foreach (var parameter in parameterGroupDefinition.Parameters)
                {
                    // Each parameter gets its own container so each can become its own table
                    // column.
                    var curParameterContainer = new ParameterContainer(parameters: new List<Parameter> {parameter}, _deviceModel);
                    _parameterContainers.Add(curParameterContainer);
                }
                AddTableLayoutPanel(_parameterContainers);
            }
            else
            {
                if (parameterGroupDefinition.ShowGroupName)
                {
                    // Passes the group id rather than text, so the headline translates the id and
                    // can retranslate it on refresh.
                    AddParameterGroupLabel(curParameterGroupName: parameterGroupDefinition.Id, stringOfParameterGroupName: null);
                }
                // All parameters share one container, which is docked to fill the area below the
                // headline.
                var curParameterContainer = new ParameterContainer(parameters: parameterGroupDefinition.Parameters, _deviceModel);
                _parameterContainers.Add(curParameterContainer);
                AddParameterContainer(curParameterContainer);
            }
            ResumeLayout();
        }

        private void Init(string curParameterGroupName, Dictionary<DataName, Data> parameters, FlowDirection flowDirection)
        {
            SuspendLayout();
            _parameterContainers = new List<ParameterContainer>();

            // The headline is added first in this path, before any parameter content, even for
            // left-to-right groups.
            AddParameterGroupLabel(curParameterGroupName: null, stringOfParameterGroupName: curParameterGroupName);

            if (flowDirection == FlowDirection.LeftToRight)
            {
                foreach (var item in parameters.Keys)
                {
                    // Each key is wrapped in a one-entry dictionary, so every container shows
                    // exactly one parameter.
                    var curParameterContainer = new ParameterContainer(new Dictionary<DataName, Data> { { item, parameters[item] } });
                    _parameterContainers.Add(curParameterContainer);
                }
                AddTableLayoutPanel(_parameterContainers);
            }
            else
            {
                var curParameterContainer = new ParameterContainer(parameters);
                _parameterContainers.Add(curParameterContainer);
                AddParameterContainer(curParameterContainer);
            }
            ResumeLayout();
        }

        /// <summary>
        /// Returns 0 when no containers exist.
        /// </summary>
        private int GetCountOfChangedParameters() => _parameterContainers.Sum(container => container.CountOfChangedParameters);

        #endregion

        #region private help-methods

        private void AddParameterGroupLabel(ParameterGroupName? curParameterGroupName, string stringOfParameterGroupName)
        {
            // A non-null id wins over the text, and the two Init paths always pass exactly one of
            // them.
            ParameterGroupHeadLine curParameterGroupHeadLine = curParameterGroupName != null
                ? new ParameterGroupHeadLine(curParameterGroupName)
                : new ParameterGroupHeadLine(stringOfParameterGroupName);
            Controls.Add(curParameterGroupHeadLine);
            curParameterGroupHeadLine.Dock = DockStyle.Top;
            // Docking in WinForms runs from the back of the z-order to the front. Because the
            // content added later is also brought to front, it is docked after this Top headline
            // and fills only the space left below it.
            curParameterGroupHeadLine.BringToFront();
        }

        private void AddParameterContainer(ParameterContainer curParameterContainer)
        {
            Controls.Add(curParameterContainer);
            curParameterContainer.Dock = DockStyle.Fill;
            curParameterContainer.BringToFront();
        }

        /// <summary>
        /// Column widths follow the minimum widths. For example, resizable containers of 100 and
        /// 300 plus a non-resizable one of 50 give minimumWidth 400 and nonStretchableWidth 50.
        /// That yields columns of 25%, 75% and an absolute 50, and a panel minimum width of 450.
        /// The panel height is the tallest container.
        /// </summary>
        private void AddTableLayoutPanel(List<ParameterContainer> parameterContainers)
        {
            var nonStretchableWidth = 0;
            var minimumWidth = 0;
            var minimumHeight = 0;

            foreach (var curParameterContainer in parameterContainers)
            {
                if (curParameterContainer.IsNonResizable)
                {
                    nonStretchableWidth += curParameterContainer.MinimumSize.Width;
                }
                else
                {
                    minimumWidth += curParameterContainer.MinimumSize.Width;
                }
                if (minimumHeight < curParameterContainer.MinimumSize.Height)
                {
                    minimumHeight = curParameterContainer.MinimumSize.Height;
                }
            }

            // AddColumns lets the panel grow a column for each container placed at a new column
            // index in row 0.
            var tableLayoutPanel = new TableLayoutPanel {GrowStyle = TableLayoutPanelGrowStyle.AddColumns};

            foreach (var parameterContainer in parameterContainers)
            {
                var newPercent = 0f;
                ColumnStyle columnStyle;
                if (parameterContainer.IsNonResizable)
                {
                    columnStyle = new ColumnStyle(SizeType.Absolute, parameterContainer.MinimumSize.Width);
                }
                else
                {
                    // If every container is non-resizable, minimumWidth is 0, so the percentage
                    // stays 0 instead of dividing by zero.
                    if (minimumWidth > 0)
                    {
                        newPercent = 100f * (parameterContainer.MinimumSize.Width) / minimumWidth;
                    }
                    columnStyle = new ColumnStyle(SizeType.Percent, newPercent);
                }
                tableLayoutPanel.ColumnStyles.Add(columnStyle);
                // The list position becomes the column index, so column styles and cells line up
                // in list order.
                tableLayoutPanel.Controls.Add(parameterContainer, parameterContainers.IndexOf(parameterContainer), 0);
                // Left and right anchoring stretches each container across its cell's width.
                parameterContainer.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            }

            tableLayoutPanel.MinimumSize = new Size(minimumWidth + nonStretchableWidth, minimumHeight);
            Controls.Add(tableLayoutPanel);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.BringToFront();
        }

        #endregion

        #region public interface-methods

        /// <summary>
        /// Every container receives the whole dictionary, not only the values of its own
        /// parameters.
        /// </summary>
        public void SetParameterChanges(Dictionary<DataName, Data> newParameterValues)
        {
            foreach (var parameterContainer in _parameterContainers)
            {
                parameterContainer.SetParameterChanges(newParameterValues);
            }
        }

        public void RefreshAllContent()
        {
            foreach (Control currentControl in Controls)
            {
                if (currentControl is ParameterGroupHeadLine headLine)
                {
                    headLine.RefreshContent();
                }
                else if (currentControl is ParameterContainer curContainer)
                {
                    curContainer.RefreshAllContent();
                }
                else if (currentControl is TableLayoutPanel curTablePanel)
                {
                    // The foreach casts every cell control to ParameterContainer, so the table
                    // panel must hold only such controls or an InvalidCastException is thrown.
                    foreach (ParameterContainer curContainer2 in curTablePanel.Controls)
                    {
                        curContainer2.RefreshAllContent();
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes each child first, then rebuilds the size totals from the children's new
        /// minimum sizes.
        /// </summary>
        public void RefreshLayout()
        {
            var maxWidth = 0;
            var maxSumHight = 0;

            foreach (Control currrentControl in Controls)
            {
                if (currrentControl is ParameterGroupHeadLine headline)
                {
                    headline.RefreshContent();
                }
                else if (currrentControl is ParameterContainer parameterHeadLine)
                {
                    parameterHeadLine.RefreshLayout();
                }
                else if (currrentControl is TableLayoutPanel tableLayout)
                {
                    var nonStrechableWidth = 0;
                    var minWidth = 0;
                    var minHeight = 0;

                    // The first pass repeats the totals from AddTableLayoutPanel, but uses the
                    // refreshed sizes.
                    foreach (ParameterContainer curParameterContainer in tableLayout.Controls)
                    {
                        curParameterContainer.RefreshLayout();
                        if (curParameterContainer.IsNonResizable)
                        {
                            nonStrechableWidth += curParameterContainer.MinimumSize.Width;
                        }
                        else
                        {
                            minWidth += curParameterContainer.MinimumSize.Width;
                        }

                        if (minHeight < curParameterContainer.MinimumSize.Height)
                        {
                            minHeight = curParameterContainer.MinimumSize.Height;
                        }
                    }

                    foreach (ParameterContainer curParameterContainer in tableLayout.Controls)
                    {
                        var resizeCoefficient = 0f;
                        if (curParameterContainer.IsNonResizable)
                        {
                            // The column index is taken from the control's position in the panel,
                            // which matches its column because the containers were added in column
                            // order.
                            var columnStyle = tableLayout.ColumnStyles[tableLayout.Controls.IndexOf(curParameterContainer)];
                            // ColumnStyle is a reference type, so setting Width on this local
                            // variable changes the style held by the panel.
                            columnStyle.Width = curParameterContainer.MinimumSize.Width;
                        }
                        else
                        {
                            // This guard keeps the percentage at 0 when no resizable container
                            // exists.
                            if (minWidth > 0)
                            {
                                resizeCoefficient = (100f) * (curParameterContainer.MinimumSize.Width) / minWidth;
                            }
                            tableLayout.ColumnStyles[tableLayout.Controls.IndexOf(curParameterContainer)].Width = resizeCoefficient;
                        }
                    }

                    tableLayout.MinimumSize = new Size(minWidth + nonStrechableWidth, minHeight);
                }

                //Set the control size of the chosen container
                if (maxWidth < currrentControl.MinimumSize.Width)
                {
                    maxWidth = currrentControl.MinimumSize.Width;
                }
                
                // Heights are summed because the headline sits above the content. For example, a
                // 120x23 headline over a 450x60 table gives a height of 83.
                maxSumHight += currrentControl.MinimumSize.Height;
            }

            //Add padding to size
            maxWidth += Padding.Right + Padding.Left;

            // Only horizontal padding is added; the height is the plain sum of child minimum
            // heights. With default padding the example above becomes a MinimumSize of 470x83.
            MinimumSize = new Size(maxWidth, maxSumHight);
        }

        #endregion
    }
}
