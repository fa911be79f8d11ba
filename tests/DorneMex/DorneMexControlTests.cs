/*
 * Drives several DorneMex controls in a shown form and checks their state and events: the
 * QuatenoCombo and its popup, HCaptionContainer, QuatenoTab, HDateTimePicker and TimePlot. Input
 * comes in one of two ways. Invoke calls a control's protected input handler directly by
 * reflection, while ClickOnScreen and Xdotool send real X input through the xdotool program as a
 * message loop runs. Private parts such as the combo's popup and the plot's background are reached
 * through their fields by reflection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorneMex.LayoutControls.QuatenoCaptionContainer;
using DorneMex.LayoutControls.QuatenoDateTimePicker;
using DorneMex.LayoutControls.QuatenoTab;
using DorneMex.LayoutControls.RenbelioCombo;
using DorneMex.Plots;
using DorneMex.Plots.TimeDataPlot;
using ExchangeData;
using Xunit;

namespace Tests.DorneMex
{
    /// <summary>
    /// The controls run in a shown form (under Xvfb); user input is given to them through their
    /// own input handlers.
    /// </summary>
    public class DorneMexControlTests
    {
        private static Form ShowInForm(Control control)
        {
            // The form has a fixed size and sits at the top-left corner of the screen.
            var form = new Form { ClientSize = new Size(400, 300), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            form.Controls.Add(control);
            form.Show();
            // DoEvents handles the pending messages, so the control has its handle and layout
            // before the test uses it.
            Application.DoEvents();
            return form;
        }

        private static void Invoke(object target, string method, params object[] arguments)
        {
            // The method is looked up by name and by the runtime types of the arguments, public or
            // not, so protected handlers such as OnMouseDown can be called; if none matches,
            // GetMethod returns null and the call throws NullReferenceException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                arguments.Select(a => a.GetType()).ToArray(), null).Invoke(target, arguments);
        }

        [Fact]
        public void QuatenoComboChoiceRaisesSelectedValueChanged()
        {
            var combo = new QuatenoCombo { Location = new Point(10, 10), Size = new Size(153, 26) };
            using (var form = ShowInForm(combo))
            {
                // The values 1 to 3 differ from the indexes 0 to 2, so the checks below can tell
                // index and value apart.
                combo.SetItems(new[] { new ComboBoxItem("one", 1), new ComboBoxItem("two", 2), new ComboBoxItem("three", 3) });
                var changes = 0;
                combo.SelectedValueChanged += (sender, e) => changes++;

                // A press on the combo opens its popup list.
                Invoke(combo, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 10, 0));
                // The popup is private, so it is taken from the _popup field; DoEvents and Refresh
                // let it show before its visibility is checked.
                var popup = (QuatenoComboPopup)typeof(QuatenoCombo).GetField("_popup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(combo);
                Application.DoEvents();
                popup.Refresh();
                Assert.True(popup.Visible);

                // A click on the second row (rows are 26 px high) chooses "two".
                Invoke(popup, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 20, 26 + 13, 0));
                Application.DoEvents();

                // y = 26 + 13 = 39 lies in the second row, 26 to 51 px, so index 1 with value 2 is
                // chosen, SelectedValueChanged is raised once, and IndexOf maps the value 2 back
                // to index 1.
                Assert.Equal(1, changes);
                Assert.Equal(1, combo.SelectedIndex);
                Assert.Equal(2, combo.SelectedItem.Value);
                Assert.Equal(1, combo.IndexOf(2));
            }
        }

        [Fact]
        public void QuatenoComboLongListIsScrolledByKeysAndWheel()
        {
            var combo = new QuatenoCombo { Location = new Point(10, 10), Size = new Size(153, 26) };
            using (var form = ShowInForm(combo))
            {
                // Nine items, more than the six rows the list shows, with values equal to their
                // indexes; the last one is selected first.
                combo.SetItems(Enumerable.Range(0, 9).Select(i => new ComboBoxItem("item " + i, i)).ToList());
                combo.SelectedIndex = 8;
                var popup = (QuatenoComboPopup)typeof(QuatenoCombo).GetField("_popup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(combo);

                // With the mouse on the list, Up moves through it and Return chooses.
                ClickOnScreen(combo, combo.Width / 2, combo.Height / 2);
                // Unlike the first test, this one opens the popup through the real mouse path.
                Assert.True(popup.Visible);
                // y 13 is the middle of the popup's first 26 px row; the point is computed once
                // and used again for the wheel step.
                var row = popup.PointToScreen(new Point(popup.Width / 2, 13));
                Xdotool(combo, $"mousemove {row.X} {row.Y} key Up Up Up Return");
                // Three Up steps from index 8 give 5.
                Assert.Equal(5, combo.SelectedIndex);

                // The list shows six rows around the chosen one; the wheel brings the first row
                // into view and a click on it chooses it.
                ClickOnScreen(combo, combo.Width / 2, combo.Height / 2);
                // In X11, button 4 is the wheel turned up; two steps scroll the list towards its
                // top before button 1 clicks the top row.
                Xdotool(combo, $"mousemove {row.X} {row.Y} click 4 click 4 click 1");
                Assert.Equal(0, combo.SelectedIndex);
            }
        }

        internal static void ClickOnScreen(Control control, int x, int y)
        {
            // Client coordinates become screen coordinates because xdotool moves the pointer on
            // the screen.
            var point = control.PointToScreen(new Point(x, y));
            Xdotool(control, $"mousemove {point.X} {point.Y} click 1");
        }

        /// <summary>
        /// Runs xdotool under a message loop like the program's: Mono's loop hands the keys of an
        /// open drop-down to the drop-down first, Application.DoEvents does not.
        /// </summary>
        internal static void Xdotool(Control control, string arguments)
        {
            // The loop's main form is the control's: Mono posts the loop's quit message to it.
            var loop = new ApplicationContext(control.FindForm());
            // Process.Start throws if xdotool cannot be run, before the loop is entered.
            var xdotool = System.Diagnostics.Process.Start("xdotool", arguments);
            // Waits off the UI thread for xdotool to finish, then gives the loop 500 ms to handle
            // the input it sent.
            System.Threading.Tasks.Task.Run(() =>
            {
                xdotool.WaitForExit();
                System.Threading.Thread.Sleep(500);
                // BeginInvoke posts ExitThread to the control's UI thread, which stays in
                // Application.Run below until then.
                control.BeginInvoke((MethodInvoker)loop.ExitThread);
            });
            // Returns only after ExitThread runs, so the caller's asserts come after the input was
            // handled.
            Application.Run(loop);
        }

        [Fact]
        public void HCaptionContainerFoldsToItsCaptionAndUnfolds()
        {
            var container = new HCaptionContainer { Size = new Size(250, 200), CollapseDirection = CollapseDirection.Down, LeftCaptionText = "Key" };
            using (var form = ShowInForm(container))
            {
                FoldingEventArgs changing = null, changed = null;
                container.FoldingChanging += (sender, e) => changing = e;
                container.FoldingChanged += (sender, e) => changed = e;
                // Single requires the container to hold exactly one Button, its fold button.
                var foldButton = container.Controls.OfType<Button>().Single();

                foldButton.PerformClick();

                // Folded downwards, the container shrinks to its 36 px caption and hides its
                // content; FoldingChanging already carries the new folded state, and
                // FoldingChanged the new size of 250 by 36.
                Assert.True(container.IsCollapsed);
                Assert.Equal(36, container.Height);
                Assert.False(container.PanelContent.Visible);
                Assert.True(changing.IsCollapsed);
                Assert.Equal(new Size(250, 36), changed.ChangedSize);

                foldButton.PerformClick();

                // A second click unfolds it to its former 200 px height and shows the content
                // again.
                Assert.False(container.IsCollapsed);
                Assert.Equal(200, container.Height);
                Assert.True(container.PanelContent.Visible);
                Assert.False(changed.IsCollapsed);
                Assert.Equal(new Size(250, 200), changed.ChangedSize);
            }
        }

        [Fact]
        public void HCaptionContainerFoldedSidewaysKeepsItsCollapsedWidth()
        {
            var container = new HCaptionContainer { Size = new Size(250, 200), CollapseDirection = CollapseDirection.Right };
            using (var form = ShowInForm(container))
            {
                FoldingEventArgs changed = null;
                container.FoldingChanged += (sender, e) => changed = e;

                // Setting IsCollapsed directly folds the container just as the button does and
                // raises FoldingChanged.
                container.IsCollapsed = true;

                // Folded to the right, the width becomes CollapsedWidth and the height of 200
                // stays.
                Assert.Equal(container.CollapsedWidth, container.Width);
                Assert.Equal(new Size(container.CollapsedWidth, 200), changed.ChangedSize);
            }
        }

        [Fact]
        public void HCaptionContainerWithoutDirectionHasNoFoldButton()
        {
            var container = new HCaptionContainer { CollapseDirection = CollapseDirection.None };
            using (var form = ShowInForm(container))
            {
                // With no direction, the fold button still exists but is hidden.
                Assert.False(container.Controls.OfType<Button>().Single().Visible);
            }
        }

        [Fact]
        public void QuatenoTabSwitchesPagesOnTabClick()
        {
            var tab = new QuatenoTab { Dock = DockStyle.Fill };
            using (var form = ShowInForm(tab))
            {
                var commonContent = new Panel();
                var layoutContent = new Panel();
                // AddTabPage returns the page, whose single Button selects it; each page carries
                // its own content panel.
                var common = tab.AddTabPage("Common", "Common", commonContent);
                var layout = tab.AddTabPage("Layout", "Layout", layoutContent);
                tab.SelectTab("Common");
                Application.DoEvents();
                Assert.True(common.IsSelected);
                Assert.True(commonContent.Visible);
                Assert.False(layoutContent.Visible);

                // Clicking the Layout page's button switches pages, and only the selected page's
                // content is visible.
                layout.Controls.OfType<Button>().Single().PerformClick();
                Application.DoEvents();

                Assert.True(layout.IsSelected);
                Assert.False(common.IsSelected);
                Assert.True(layoutContent.Visible);
                Assert.False(commonContent.Visible);
                // TabControls lists the content panels in the order they were added.
                Assert.Equal(new Control[] { commonContent, layoutContent }, tab.TabControls);
            }
        }

        [Fact]
        public void HDateTimePickerStepsTheSelectedPartAndReportsIt()
        {
            // 31 May is chosen so that one day up crosses into the next month.
            var picker = new HDateTimePicker { DateTimeStyle = DateTimePickerStyle.DateWithoutTick, Value = new DateTime(2015, 5, 31, 3, 38, 48) };
            using (var form = ShowInForm(picker))
            {
                var changes = 0;
                picker.ValueChanged += (sender, e) => changes++;

                // The day is selected first; one day up from 31 May is 1 June.
                Invoke(picker, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Assert.Equal(new DateTime(2015, 6, 1, 3, 38, 48), picker.Value);

                // Right selects the month, down takes it back to May.
                Invoke(picker, "OnKeyDown", new KeyEventArgs(Keys.Right));
                Invoke(picker, "OnKeyDown", new KeyEventArgs(Keys.Down));
                // Down on the month turns 1 June into 1 May; the day stays 1.
                Assert.Equal(new DateTime(2015, 5, 1, 3, 38, 48), picker.Value);
                // Three keys give two changes: Right moves the selection without changing the
                // value.
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void HDateTimePickerYearKeepsTheDayInTheMonth()
        {
            // Not shown in a form; only the Year property is tested.
            var picker = new HDateTimePicker { Value = new DateTime(2016, 2, 29, 12, 0, 0) };

            // 2015 has no 29 February, so the day drops to 28 and the time of day is kept.
            picker.Year = 2015;

            Assert.Equal(new DateTime(2015, 2, 28, 12, 0, 0), picker.Value);
        }

        [Fact]
        public void TimePlotWheelZoomsAroundThePointer()
        {
            var plot = new TimePlot { Dock = DockStyle.Fill };
            using (var form = ShowInForm(plot))
            {
                var start = new DateTime(2020, 3, 10, 8, 0, 0);
                plot.MinMaxPair = new MinMaxPair(0, 100);
                plot.RegionOfInterest = new DateTimeRoi(start, TimeSpan.FromHours(2));
                // The wheel handler belongs to the private background control inside the plot,
                // taken from the _plotBackground field.
                var background = (PlotBackground)typeof(TimePlot).GetField("_plotBackground", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plot);
                var regions = new System.Collections.Generic.List<DateTimeRoi>();
                // Each change of the region of interest is recorded, so the two wheel steps give
                // two entries.
                plot.RegionOfInterestChanged += (sender, e) => regions.Add(e.RegionOfInterest);

                // Wheel up in the middle halves the two hours around 9:00; wheel down there doubles them again.
                Invoke(background, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, background.Width / 2, 10, 120));
                Invoke(background, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, background.Width / 2, 10, -120));

                Assert.Equal(2, regions.Count);
                Assert.Equal(TimeSpan.FromHours(1), regions[0].RoiTimeSpan);
                // A one-hour window around 9:00 starts at 8:30, so its start plus 30 minutes is
                // compared with 9:00, within one minute.
                Assert.Equal(start.AddHours(1), regions[0].Start.AddMinutes(30), TimeSpan.FromMinutes(1));
                Assert.Equal(TimeSpan.FromHours(2), regions[1].RoiTimeSpan);
                // Doubling around 9:00 gives back the original window from 8:00.
                Assert.Equal(start, regions[1].Start, TimeSpan.FromMinutes(1));
            }
        }
    }
}
