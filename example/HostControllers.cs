/*
 * Supplies the host-side controllers that the library and legend dialogs call back into.
 * LibraryHost builds one LibraryServiceInfo from a service URL, and ListRecords uses such a
 * service to fetch one folder's entries while a progress window runs, leaving the non-folder
 * entries in Records for the caller to read afterwards. LegendHost owns the designer control and a
 * list of the frames it added, and it looks frames up in that list by the number the designer
 * passes. For a frame, the properties are copied into a LegendFrameProperties model, edited in the
 * modal dialog, and written back to the frame only when the dialog returns OK. Most of the other
 * controller members do nothing or return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.LibraryServices;

namespace HostExample
{
    /// <summary>
    /// The host's Library Service, handed on to 003's dialogs.
    /// </summary>
    class LibraryHost : ILibraryServiceController
    {
        public LibraryHost(string url)
        {
            // Only the default service URL is set in the prefs; every other preference keeps its
            // default value.
            LibServiceInfo = new LibraryServiceInfo(new LibraryServicePrefs { LibSvcDefaultURL = url });
        }

        public LibraryServiceInfo LibServiceInfo { get; private set; }
    }

    /// <summary>
    /// Lists the records of one library folder, run behind 003's progress window.
    /// </summary>
    class ListRecords : IBackgroundWork
    {
        readonly LibraryServiceInfo _library;
        readonly string _path;

        public ListRecords(LibraryServiceInfo library, string path)
        {
            _library = library;
            _path = path;
        }

        /// <summary>
        /// Null until DoWork has run, so the caller reads it only after the progress dialog has
        /// returned.
        /// </summary>
        public Entry[] Records { get; private set; }

        public bool DoWork()
        {
            // Folder entries are dropped because only records are listed, and an empty folder
            // gives an empty array. Any exception thrown by the service call passes straight out
            // of DoWork.
            Records = _library.GetLibraryDetails(_path).Where(entry => !entry.isFolder).ToArray();
            return true;
        }

        public void OnBeforeInvoked()
        {
        }

        public void OnAfterDismissed()
        {
        }

        /// <summary>
        /// Returns false with Rect.Empty, so no owner rectangle is supplied.
        /// </summary>
        public bool OwnerRect(IntPtr owner, out Rect ownerRect)
        {
            ownerRect = Rect.Empty;
            return false;
        }
    }
}

namespace HostExample
{
    /// <summary>
    /// The GIS's side of the legend designer, kept to what the example needs: it places the
    /// frames, opens the frame properties dialog for a double-clicked frame with a font picker
    /// behind its font buttons, and removes the selected frames on Delete.
    /// </summary>
    class LegendHost : ILegendDesignerController, ILegendFramePropertiesController
    {
        readonly LegendDesignerControl _designer;
        /// <summary>
        /// Holds frames in the order they were added, so a frame's index matches the legendNum the
        /// designer passes only while this list and the designer's frames are added and removed
        /// together.
        /// </summary>
        readonly List<LegendControl> _frames = new List<LegendControl>();

        public LegendHost(LegendDesignerControl designer)
        {
            _designer = designer;
            // The GIS hands its grid colour on; the grid's own default is the canvas colour.
            _designer.SetGridSettings(Colors.LightGray, false, false);
        }

        public void AddFrame(string title, string subtitle, string[] labels, double x, double y)
        {
            LegendControl frame = new LegendControl(LegendFlags.SupportsRecordCount | LegendFlags.SupportsDefaultOrder | LegendFlags.SupportsLabelSorting, title, subtitle);
            for (int i = 0; i < labels.Length; i++)
            {
                // Row i gets original index i, a count of 10 × (i + 1) and starts visible. The
                // five "Roads" labels, for example, get counts 10, 20, 30, 40 and 50.
                frame.Add(new LegendRowVm(i, labels[i], 10 * (i + 1), true));
            }
            _frames.Add(frame);
            _designer.AddLegend(frame, x, y);
        }

        /// <summary>
        /// Copies the frame into the dialog's model and, on OK, the edits back into the frame.
        /// </summary>
        public void OnFramePropertiesDialog(int legendNum)
        {
            // A legendNum outside the list makes the indexer throw ArgumentOutOfRangeException.
            LegendControl frame = _frames[legendNum];
            LegendFrameProperties properties = new LegendFrameProperties(frame.LegendFlags)
            {
                Title = frame.Title,
                Subtitle = frame.Subtitle,
                NumColumns = frame.ColumnsNumber,
                ShowRecordCount = frame.ShowRecordCount
            };
            // The dialog's font buttons read these.
            string family; double size; bool italic, bold; Color color;
            frame.GetTitleFont(out family, out size, out italic, out bold, out color);
            properties.TitleFontProperties = new FontProperties(family, size, italic, bold, color);
            frame.GetSubtitleFont(out family, out size, out italic, out bold, out color);
            properties.SubtitleFontProperties = new FontProperties(family, size, italic, bold, color);
            frame.GetRowsFont(out family, out size, out italic, out bold, out color);
            properties.LabelFontProperties = new FontProperties(family, size, italic, bold, color);
            foreach (LegendRowVm row in frame.LegendRows)
            {
                // DisplayIndex is set separately because the LabelRow constructor does not take
                // it.
                properties.LabelRows.Add(new LabelRow(row.OriginalIndex, row.Swatch, row.Label, row.Count, row.IsVisible) { DisplayIndex = row.DisplayIndex });
            }
            properties.LabelOrder = frame.LabelOrder;
            // When the dialog is cancelled the frame is left unchanged, because every write to it
            // comes after this check.
            if (!ShowDialog(properties))
                return;
            frame.Title = properties.Title;
            frame.Subtitle = properties.Subtitle;
            frame.ShowRecordCount = properties.ShowRecordCount;
            frame.LabelOrder = properties.LabelOrder;
            // LabelRows keep the frame's row order; SetRowVisible/SetRowDisplayIndex count in the
            // frame's sorted order, so the rows are set directly.
            for (int i = 0; i < properties.LabelRows.Count; i++)
            {
                // Index i pairs frame row i with label row i. This works because LabelRows were
                // filled in LegendRows order above, and it assumes the dialog keeps the same count
                // and order of rows.
                frame.LegendRows[i].Label = properties.LabelRows[i].Label;
                frame.LegendRows[i].IsVisible = properties.LabelRows[i].IsVisible;
                frame.LegendRows[i].DisplayIndex = properties.LabelRows[i].DisplayIndex;
            }
            IFontProperties font = properties.TitleFontProperties;
            frame.SetTitleFont(font.FontFamily, font.Size, font.Italic, font.Bold, font.Color);
            font = properties.SubtitleFontProperties;
            frame.SetSubtitleFont(font.FontFamily, font.Size, font.Italic, font.Bold, font.Color);
            font = properties.LabelFontProperties;
            frame.SetRowsFont(font.FontFamily, font.Size, font.Italic, font.Bold, font.Color);
            // The column count is set through the designer, not the frame. UpdateControl comes
            // after every setting has been applied, so the refresh includes all of them.
            _designer.SetLegendColumns(frame, properties.NumColumns);
            _designer.UpdateControl(frame, true);
        }

        public bool ShowDialog(LegendFrameProperties legendFrameProperties)
        {
            LegendFramePropertiesDialog dialog = new LegendFramePropertiesDialog(this, legendFrameProperties, false);
            // The dialog's owner is the window that holds the designer. Only a result of true
            // counts as OK, so false and null are both treated as a cancel.
            return dialog.ShowModalDialog(new WindowInteropHelper(Window.GetWindow(_designer)).Handle, true) == true;
        }

        /// <summary>
        /// The extra handle argument is ignored.
        /// </summary>
        public bool ShowDialog(LegendFrameProperties legendFrameProperties, uint fHandleThemeProperties) { return ShowDialog(legendFrameProperties); }
        public void ShowDialogHelp() { }

        /// <summary>
        /// Windows Forms' font dialog, with its colour, set from the values handed in; sizes in points.
        /// </summary>
        public bool ShowFontPicker(string inFontFamily, double inSize, bool inItalic, bool inBold, Color inColor,
            out string outFontFamily, out double outSize, out bool outItalic, out bool outBold, out Color outColor)
        {
            // The outputs start as copies of the inputs, so a cancelled picker hands the caller
            // back exactly what it passed in.
            outFontFamily = inFontFamily; outSize = inSize; outItalic = inItalic; outBold = inBold; outColor = inColor;
            // The style flags are combined bitwise: italic and bold together give Italic | Bold,
            // and neither gives 0, which is Regular.
            System.Drawing.FontStyle style = (inItalic ? System.Drawing.FontStyle.Italic : 0) | (inBold ? System.Drawing.FontStyle.Bold : 0);
            using (System.Windows.Forms.FontDialog picker = new System.Windows.Forms.FontDialog { ShowColor = true })
            {
                // The size is read as points, so 10.5 becomes a 10.5 pt font.
                picker.Font = new System.Drawing.Font(inFontFamily, (float)inSize, style, System.Drawing.GraphicsUnit.Point);
                // WPF and System.Drawing colours are converted one channel at a time, alpha
                // included, in both directions.
                picker.Color = System.Drawing.Color.FromArgb(inColor.A, inColor.R, inColor.G, inColor.B);
                if (picker.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
                outFontFamily = picker.Font.FontFamily.Name;
                // SizeInPoints reports points whatever unit the picker's font uses, which matches
                // the unit the caller passed in.
                outSize = picker.Font.SizeInPoints;
                outItalic = picker.Font.Italic;
                outBold = picker.Font.Bold;
                outColor = Color.FromArgb(picker.Color.A, picker.Color.R, picker.Color.G, picker.Color.B);
                return true;
            }
        }
        public void RecalcRecordCounts(LegendFrameProperties legendFrameProperties) { }
        public void RecalcDefaultText(LegendFrameProperties legendFrameProperties) { }

        public bool OnCommand(RoutedCommand command) { return false; }
        public void NotifyWinContentsChanged() { }
        public void SetCustomLayout() { }
        /// <summary>
        /// Of these stub members, only this one acts on the designer; it arranges the frames
        /// vertically or horizontally.
        /// </summary>
        public void SetAutoLayout(bool bVertical) { _designer.AutoArrange(bVertical); }
        public bool InitializeView() { return true; }
        public bool UpdateSwatches(uint hParentVl) { return true; }
        public bool UpdateReferenceSamples() { return true; }
        public bool RefreshStyles() { return true; }
        public bool RefreshStyles(uint hParentVl) { return true; }
        public void OnContextMenuRequested() { }
        public void ReportErrors(bool bImmediate) { }
        public void OnModifyThematics(int legendNum) { }

        /// <summary>
        /// As the GIS does, Delete removes the selected frames, except while a text box (the zoom
        /// box) is typed in. Frames are numbered in the canvas's order, so the list drops them too.
        /// </summary>
        public void NotifyKeyDown(KeyEventArgs e)
        {
            // Any key other than Delete is ignored, and so is a Delete typed into a text box.
            if (e.Key != Key.Delete || e.OriginalSource is System.Windows.Controls.Primitives.TextBoxBase)
                return;
            // ToList takes a snapshot of the selected frames first, because removing items from
            // _frames while the Where over it is still being enumerated would throw.
            foreach (LegendControl frame in _frames.Where(_designer.IsLegendFrameSelected).ToList())
            {
                _designer.RemoveLegend(frame);
                // Removing a frame moves every later frame down one index, the same way the
                // designer renumbers them.
                _frames.Remove(frame);
            }
        }
        public void OnFrameSelectionChanged() { }
        public bool UpdateThemeColumnsNumber(LegendControl legend) { return false; }
        public bool QuickRefresh() { return true; }
        public string GetWindowTitle() { return "Legend designer"; }
        public bool SetWindowTitle(string windowTitle) { return false; }
        public bool RunMapBasicCommand(string mbCommand) { return false; }
        public int GetLegendMapWindow() { return 0; }
        public bool IsThemeFrame(int frameId) { return false; }
        public string GetStringResource(int resId) { return string.Empty; }

        public void OnBeforeInvoked() { }
        public void OnAfterDismissed() { }
        /// <summary>
        /// As in ListRecords, no owner rectangle is supplied.
        /// </summary>
        public bool OwnerRect(IntPtr owner, out Rect ownerRect)
        {
            ownerRect = Rect.Empty;
            return false;
        }
    }
}
