/*
 * Modal dialog that edits one LegendFrameProperties object in place: the label texts, the title,
 * subtitle and label fonts, the label order, whether record counts show, the number of columns and
 * whether each label row is visible. The dialog is its own DataContext, so the XAML binds to its
 * text properties, its Visibility properties and its lazily built ICommand properties. The sort
 * commands set LabelOrder. The move commands and drag-and-drop first switch to Custom order and
 * then renumber every row's DisplayIndex through MoveSelectionTo. Mouse handling works in stages:
 * button-down records a pending row, mouse-move turns it into a drag once past the system
 * threshold, button-up commits it as a single selection, and shift-click selects a range from the
 * last committed row. Font picking, help, record counts and default label texts are delegated to
 * the controller.
 */
namespace TeltaTro.MelsaNex.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using TeltaTro.MelsaNex.Base;
    using TeltaTro.MelsaNex.Controllers;
    using TeltaTro.MelsaNex.Controls;
    using TeltaTro.MelsaNex.Controls.MILegendDesigner.Properties;
    using Xceed.Wpf.Toolkit;

    /// <summary>
    /// Interaction logic for LegendFramePropertiesDialog.xaml
    /// </summary>
    public partial class LegendFramePropertiesDialog : WpfModalDialog, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every dialog instance shares these two commands; each instance binds them to
        /// its own handlers in its constructor.
        /// </summary>
        public static RoutedCommand OkCommand = new RoutedCommand();
        public static RoutedCommand CancelCommand = new RoutedCommand();

        /// <summary>
        /// Used for the font picker, help, record-count recalculation and default-text
        /// recalculation, and also handed to the base dialog.
        /// </summary>
        public ILegendFramePropertiesController Controller { get; set; }

        /// <summary>
        /// Edits are written straight into this object as they happen; Cancel only sets
        /// DialogResult to false and does nothing to undo them.
        /// </summary>
        public LegendFrameProperties LegendFrameProperties { get; set; }
        /// <summary>
        /// Backing value for EditRowText, which the text box edits for the selected rows.
        /// </summary>
        private string _editRowText;
        private string _numObjectsText;
        /// <summary>
        /// Kept equal to txtEditText.MaxLength by the MaxLabelLength setter.
        /// </summary>
        private int _maxLabelLength;
        /// <summary>
        /// Kept equal to txtEditText.AcceptsReturn by the SupportsMultiLine setter.
        /// </summary>
        private bool _bSupportsMultiLine;

        public LegendFramePropertiesDialog(
            ILegendFramePropertiesController controller,
            LegendFrameProperties legendFrameProperties,
            bool bShowRestoreButton)
            : base(controller)
        {
            // Both properties are set before the DataContext is assigned, because getters such as
            // NumObjectsText read LegendFrameProperties when bindings first evaluate.
            this.Controller = controller;
            this.LegendFrameProperties = legendFrameProperties;

            InitializeComponent();

            // Makes XAML bindings resolve against this dialog's own properties (EditRowText,
            // NumObjectsText, the command and Visibility properties).
            this.DataContext = this;

            NumObjectsText = null;
        
            // One flag picks between two label-editing modes. For example, true shows the restore
            // button and gives a single-line box limited to 80 characters; false hides the button
            // and allows multi-line labels up to 255 characters.
            btnRestoreDefault.Visibility = bShowRestoreButton ? Visibility.Visible : Visibility.Hidden;
            
            // The setter also writes txtEditText.AcceptsReturn, so it has to run after
            // InitializeComponent has created the text box.
            SupportsMultiLine = !bShowRestoreButton;
            
            MaxLabelLength = bShowRestoreButton ? 80 : 255;

            // Shows each font's family, style, weight and colour on its button as a preview.
            ApplyFontToButton(btnTitleFont, LegendFrameProperties.TitleFontProperties);
            ApplyFontToButton(btnSubtitleFont, LegendFrameProperties.SubtitleFontProperties);
            ApplyFontToButton(btnLabelFont, LegendFrameProperties.LabelFontProperties);

            listLabels.SelectionChanged += ListLabelsSelectionChanged;

            // Fills the edit box from whatever selection the list starts with, because the
            // SelectionChanged handler only runs on later changes.
            UpdateEditRowTextBox();

            // The drag pointer image stays hidden until a drag passes over a list item.
            HideDragPointer();

            // The binding is added to the window before the button's Command is set, so the button
            // finds its CanExecute handler when it routes the command.
            this.CommandBindings.Add(new CommandBinding(
                OkCommand,
                OkCommandExecuted,
                OkCommandCanExecute));

            btnOk.Command = OkCommand;

            this.CommandBindings.Add(new CommandBinding(
                CancelCommand,
                CancelCommandExecuted,
                CancelCommandCanExecute));

            btnCancel.Command = CancelCommand;
        }

        #region properties and events

        /// <summary>
        /// Text of the label edit box. Writing it copies the text onto every selected row, so
        /// typing with three rows selected renames all three.
        /// </summary>
        public string EditRowText
        {
            get
            {
                return _editRowText;
            }
            set
            {
                // An unchanged value is ignored, which avoids rewriting labels and raising a
                // redundant change notification.
                if (value == _editRowText)
                {
                    return;
                }

                _editRowText = value;
                NotifyPropertyChanged("EditRowText");

                // UpdateEditRowTextBox writes null whenever zero or several rows are selected.
                // Stopping here keeps that reset from overwriting the selected rows' labels.
                if (_editRowText == null)
                {
                    return;
                }

                foreach (LabelRow labelRow in listLabels.SelectedItems)
                {
                    labelRow.Label = _editRowText;
                }
            }
        }

        /// <summary>
        /// Formatted object count of the single selected row. It is hidden (null) whenever the
        /// record count is switched off, whatever value is stored.
        /// </summary>
        public string NumObjectsText
        {
            get
            {
                // Because this getter depends on ShowRecordCount, ExecuteShowRecordCount raises
                // the change notification itself after toggling that flag.
                if (!LegendFrameProperties.ShowRecordCount)
                {
                    return null;
                }
                return _numObjectsText;
            }
            set
            {
                if (_numObjectsText == value)
                {
                    return;
                }

                _numObjectsText = value;
                NotifyPropertyChanged("NumObjectsText");
            }
        }

        /// <summary>
        /// Setting this also sets the text box's MaxLength, so it needs txtEditText to exist.
        /// </summary>
        public int MaxLabelLength
        {
            get
            {
                return _maxLabelLength;
            }
            set
            {
                _maxLabelLength = txtEditText.MaxLength = value;
            }
        }

        public bool SupportsMultiLine
        {
            get
            {
                return _bSupportsMultiLine;
            }
            set
            {
                _bSupportsMultiLine = txtEditText.AcceptsReturn = value;
            }
        }

        /// <summary>
        /// Any change of selection reloads the edit box and the count text from the new selection.
        /// </summary>
        private void ListLabelsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateEditRowTextBox();
        }

        /// <summary>
        /// Derives the edit box state from the selection. With exactly one row, the box shows its
        /// label and, when Count has a value, the formatted count. With 0 rows, the text is null
        /// and the box is disabled. With 2 or more rows, the text is null but the box stays
        /// enabled, so new text goes to all of them through EditRowText.
        /// </summary>
        private void UpdateEditRowTextBox()
        {
            string editRowText = null;
            string numObjRowText = null;

            if (listLabels.SelectedItems.Count == 1)
            {
                LabelRow labelRow = listLabels.SelectedItems[0] as LabelRow;
                if (labelRow != null)
                {
                    editRowText = labelRow.Label;
                    if (labelRow.Count.HasValue)
                    {
                        // Count comes from the row; it is filled in when the controller
                        // recalculates record counts.
                        numObjRowText = string.Format(Resource.FrameProp_Num_Objects, labelRow.Count);
                    }
                }
            }

            EditRowText = editRowText;
            NumObjectsText = numObjRowText;
            // Enabled as soon as any row is selected, including several at once.
            txtEditText.IsEnabled = (listLabels.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Help is always available; marking the event handled stops the query from routing
        /// further.
        /// </summary>
        private void HelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The controller decides what help to show for this dialog.
            Controller.ShowDialogHelp();
            e.Handled = true;
        }

        private static void OkCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void OkCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // On a modal window, setting DialogResult to true is what ShowDialog returns to the
            // caller.
            this.DialogResult = true;
            this.Close();
            e.Handled = true;
        }

        private static void CancelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void CancelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Reports false to the caller; the edits already made to LegendFrameProperties stay in
            // place.
            this.DialogResult = false;
            this.Close();
            e.Handled = true;
        }

        #endregion properties and events

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name if anything has subscribed; bindings use it to
        /// re-read EditRowText and NumObjectsText.
        /// </summary>
        private void NotifyPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
        #endregion

        #region sort and move commands

        /// <summary>
        /// The drag handlers accept only data in this format, so a drag from any other source is
        /// refused and never reorders labels.
        /// </summary>
        private const string _miDragReorderFormat = "MiDragReorderLabelList";   // key to be used when drag and dropping in listview

        /// <summary>
        /// Each command field is created on first access and reused after that, so bindings always
        /// see the same instance.
        /// </summary>
        private RelayCommand _sortAscendingCommand;
        public ICommand SortAscendingCommand
        {
            get
            {
                return _sortAscendingCommand ?? (_sortAscendingCommand = new RelayCommand(ExecuteSortAscending, CanSortAscending));
            }
        }

        /// <summary>
        /// With label sorting supported, the order is alphabetical by label (LabelAscending);
        /// otherwise plain Ascending is used. If that order is already set, nothing is done.
        /// </summary>
        private void ExecuteSortAscending(object o)
        {
            Order newOrder = LegendFrameProperties.SupportsLabelSorting
                                                                    ? Order.LabelAscending
                                                                    : Order.Ascending;
            if (LegendFrameProperties.LabelOrder == newOrder)
            {
                return;
            }

            SetLabelOrder(newOrder);
        }

        /// <summary>
        /// All sort and move commands are disabled when there are fewer than two rows.
        /// </summary>
        private bool CanSortAscending(object o)
        {
            return CanSort;
        }

        private RelayCommand _sortDescendingCommand;
        public ICommand SortDescendingCommand
        {
            get
            {
                return _sortDescendingCommand ?? (_sortDescendingCommand = new RelayCommand(ExecuteSortDescending, CanSortDescending));
            }
        }

        /// <summary>
        /// Mirrors ExecuteSortAscending: LabelDescending when label sorting is supported, otherwise
        /// Descending, and no reassignment if it is already current.
        /// </summary>
        private void ExecuteSortDescending(object o)
        {
            Order newOrder = LegendFrameProperties.SupportsLabelSorting
                                                                    ? Order.LabelDescending
                                                                    : Order.Descending;
            if (LegendFrameProperties.LabelOrder == newOrder)
            {
                return;
            }

            SetLabelOrder(newOrder);
        }

        private bool CanSortDescending(object o)
        {
            return CanSort;
        }

        private RelayCommand _sortCustomCommand;
        public ICommand SortCustomCommand
        {
            get
            {
                return _sortCustomCommand ?? (_sortCustomCommand = new RelayCommand(ExecuteSortCustom, CanSortCustom));
            }
        }

        private void ExecuteSortCustom(object o)
        {
            SetCustomSortOrder();
        }

        /// <summary>
        /// Every manual reorder (move up, move down, move to, drop) calls this first, so the
        /// DisplayIndex values written afterwards belong to a Custom order rather than being
        /// replaced by a sort.
        /// </summary>
        private void SetCustomSortOrder()
        {
            if (LegendFrameProperties.LabelOrder == Order.Custom)
            {
                return;
            }

            SetLabelOrder(Order.Custom);
        }

        private bool CanSortCustom(object o)
        {
            return CanSort;
        }

        private RelayCommand _sortDefaultCommand;
        public ICommand SortDefaultCommand
        {
            get
            {
                return _sortDefaultCommand ?? (_sortDefaultCommand = new RelayCommand(ExecuteSortDefault, CanSortDefault));
            }
        }

        private void ExecuteSortDefault(object o)
        {
            if (LegendFrameProperties.LabelOrder == Order.Default)
            {
                return;
            }

            SetLabelOrder(Order.Default);
        }

        /// <summary>
        /// Also requires SupportsDefaultOrder, the same flag that decides whether the default-sort
        /// button is visible.
        /// </summary>
        private bool CanSortDefault(object o)
        {
            return CanSort && LegendFrameProperties.SupportsDefaultOrder;
        }

        private RelayCommand _moveUpCommand;
        public ICommand MoveUpCommand
        {
            get
            {
                return _moveUpCommand ?? (_moveUpCommand = new RelayCommand(ExecuteMoveUp, CanMoveUp));
            }
        }

        /// <summary>
        /// Switches to Custom order before moving, so the new positions survive instead of being
        /// overwritten by an active sort.
        /// </summary>
        private void ExecuteMoveUp(object o)
        {
            SetCustomSortOrder();
            MoveSelectionUp();
        }

        /// <summary>
        /// Disabled when the row at display index 0 is selected, since the selected block cannot
        /// move higher; also disabled when that row cannot be found.
        /// </summary>
        private bool CanMoveUp(object o)
        {
            bool bCanMove = false;
            if (CanSort &&
                LegendFrameProperties.SupportsCustomOrder)
            {
                LabelRow row = LegendFrameProperties.GetLabelRowByDisplayIndex(0);
                if (row != null)
                {
                    bCanMove = !listLabels.SelectedItems.Contains(row);
                }
            }

            return bCanMove;
        }

        /// <summary>
        /// Finds the display position of the first selected row, counting only rows that exist, and
        /// moves the whole selection to one position above it. For example, in A,B,C,D with C and D
        /// selected, C is found at 2, so the target is 1, and MoveSelectionTo produces A,C,D,B.
        /// </summary>
        private void MoveSelectionUp()
        {
            int newInsertion = 0;
            int selectionIndex = 0;
            for (int idx = 0; idx < LegendFrameProperties.LabelRows.Count; idx++)
            {
                LabelRow row = LegendFrameProperties.GetLabelRowByDisplayIndex(idx);
                if (row != null)
                {
                    if (listLabels.SelectedItems.Contains(row) && listLabels.SelectedItems.Contains(row))
                    {
                        selectionIndex = newInsertion;
                        break;
                    }
                    newInsertion++;
                }
            }
            // When the first selected row is at the top, this becomes -1, and MoveSelectionTo
            // clamps that to the start of the list.
            newInsertion = selectionIndex - 1;

            MoveSelectionTo(newInsertion);
        }

        private RelayCommand _moveDownCommand;
        public ICommand MoveDownCommand
        {
            get
            {
                return _moveDownCommand ?? (_moveDownCommand = new RelayCommand(ExecuteMoveDown, CanMoveDown));
            }
        }

        private void ExecuteMoveDown(object o)
        {
            SetCustomSortOrder();
            MoveSelectionDown();
        }

        /// <summary>
        /// Finds the display index of the last selected row and passes that index plus two to
        /// MoveSelectionTo. The target is counted among unselected rows placed before it, so it has
        /// to name the row after the one being jumped over. For example, in A,B,C,D with B
        /// selected, the target is 3, two unselected rows (A,C) come before it, and the result is
        /// A,C,B,D.
        /// </summary>
        private void MoveSelectionDown()
        {
            int selectionIndex = 0;
            for (int idx = 0; idx < LegendFrameProperties.LabelRows.Count; idx++)
            {
                LabelRow row = LegendFrameProperties.GetLabelRowByDisplayIndex(idx);
                if (row != null && listLabels.SelectedItems.Contains(row))
                {
                    selectionIndex = idx;
                }
            }

            int newInsertion = selectionIndex + 1;

            int iAdditionalIndex = newInsertion + 1;
            MoveSelectionTo(iAdditionalIndex);
        }

        /// <summary>
        /// Disabled when the last row in display order is selected, because the block is already at
        /// the bottom.
        /// </summary>
        private bool CanMoveDown(object o)
        {
            bool bCanMove = false;
            if (CanSort &&
                LegendFrameProperties.SupportsCustomOrder)
            {
                LabelRow row = LegendFrameProperties
                                 .GetLabelRowByDisplayIndex(LegendFrameProperties.LabelRows.Count - 1);
                if (row != null)
                {
                    bCanMove = !(listLabels.SelectedItems.Contains(row));
                }
            }

            return bCanMove;
        }

        private RelayCommand _moveSelectionToCommand;
        public ICommand MoveSelectionToCommand
        {
            get
            {
                return _moveSelectionToCommand ?? (_moveSelectionToCommand = new RelayCommand(ExecuteMoveSelectionTo, CanMoveSelectionTo));
            }
        }

        /// <summary>
        /// The command parameter has to convert to an int (a number or a numeric string); it is
        /// treated as a target display index by MoveSelectionTo.
        /// </summary>
        private void ExecuteMoveSelectionTo(object o)
        {
            int iInsertion = Convert.ToInt32(o);
            SetCustomSortOrder();
            MoveSelectionTo(iInsertion);
        }

        private bool CanMoveSelectionTo(object o)
        {
            return CanSort &&
                LegendFrameProperties.SupportsCustomOrder;
        }

        private RelayCommand _showRecordCountCommand;
        public ICommand ShowRecordCountCommand
        {
            get
            {
                return _showRecordCountCommand ?? (_showRecordCountCommand = new RelayCommand(ExecuteShowRecordCount, CanShowRecordCount));
            }
        }

        /// <summary>
        /// Toggles the flag. Only when counts are being switched on does the controller recompute
        /// them and the edit box reload, so the selected row's count text is fresh.
        /// </summary>
        private void ExecuteShowRecordCount(object o)
        {
            LegendFrameProperties.ShowRecordCount = !LegendFrameProperties.ShowRecordCount;
            if (LegendFrameProperties.ShowRecordCount)
            {
                Controller.RecalcRecordCounts(LegendFrameProperties);
                UpdateEditRowTextBox();
            }

            // Raised in both directions so the NumObjectsText getter re-evaluates; switching
            // counts off makes it return null.
            NotifyPropertyChanged("NumObjectsText");
        }

        /// <summary>
        /// Also used with RecordCountButtonVisibility, which hides the button when counts are
        /// unsupported.
        /// </summary>
        private bool CanShowRecordCount(object o)
        {
            return LegendFrameProperties.SupportsRecordCount;
        }
        
        // supports/requires more than one item
        private bool CanSort
        {
            // Also gates the custom press-and-drag handling in ListPreviewMouseLeftButtonDown.
            get
            {
                return LegendFrameProperties.LabelRows.Count > 1;
            }
        }

        /// <summary>
        /// Moves all selected rows, as one block in their current relative order, to newInsertion,
        /// a display index in the full list. The rows are split into selected and unselected in
        /// display order. The number of unselected rows that come before newInsertion becomes the
        /// insert point in the unselected list. Then every row's DisplayIndex is rewritten as
        /// 0..n-1.
        /// </summary>
        private void MoveSelectionTo(int newInsertion)
        {
            var selectedRows = new System.Collections.Generic.List<LabelRow>();
            var itemsMinusSelection = new System.Collections.Generic.List<LabelRow>();
            
            int iInsertIndex = newInsertion;
            for (int idx = 0; idx < LegendFrameProperties.LabelRows.Count; idx++)
            {
                LabelRow row = LegendFrameProperties.GetLabelRowByDisplayIndex(idx);
                if (row != null)
                {
                    // Records how many unselected rows precede the target. If newInsertion matches
                    // no row (negative, or past the end), iInsertIndex keeps its raw value and the
                    // clamp below puts the block at the start or the end.
                    if (idx == newInsertion)
                    {
                        iInsertIndex = itemsMinusSelection.Count;
                    }

                    if (listLabels.SelectedItems.Contains(row))
                    {
                        selectedRows.Add(row);
                    }
                    else
                    {
                        itemsMinusSelection.Add(row);
                    }
                }
            }

            // Clamps to 0..count, so -1 puts the block first and any index past the end appends it
            // last.
            iInsertIndex = Math.Max(iInsertIndex, 0);
            iInsertIndex = Math.Min(iInsertIndex, itemsMinusSelection.Count);
            itemsMinusSelection.InsertRange(iInsertIndex, selectedRows);

            // Renumbers every row, not just the moved ones, so display indexes stay 0..n-1 without
            // gaps or duplicates.
            for (int i = 0; i < itemsMinusSelection.Count; i++)
            {
                itemsMinusSelection[i].DisplayIndex = i;
            }

            // The view has to refresh before the Items lookups below, which are indexed by the new
            // DisplayIndex values.
            LegendFrameProperties.RefreshView();

            // Marks the order as edited by hand whenever this method runs, even if nothing
            // actually moved.
            LegendFrameProperties.LabelOrderEdited = true;

            if (selectedRows.Count > 0)
            {
                LabelRow row = selectedRows[0];
                int iFirst = row.DisplayIndex;
                int iScrollTo = iFirst;
                bool bScrollFirst = true;
                // If the block's new first index is before the target, the block moved down. In
                // that case the last moved row and the row after it are scrolled into view;
                // otherwise the first moved row and the row before it. For example, moving B down
                // to target 3 in A,B,C,D puts B at 2, so B and D are shown.
                if (iFirst < newInsertion)
                {
                    row = selectedRows[selectedRows.Count - 1];
                    iScrollTo = iFirst = row.DisplayIndex;
                    if (iScrollTo < listLabels.Items.Count - 1)
                    {
                        iScrollTo++;
                    }
                }
                else
                {
                    bScrollFirst = false;
                    if (iScrollTo > 0)
                    {
                        iScrollTo--;
                    }
                }

                if (bScrollFirst)
                {
                    listLabels.ScrollIntoView(listLabels.Items[iScrollTo]);
                    listLabels.ScrollIntoView(listLabels.Items[iFirst]);
                }
                else
                {
                    listLabels.ScrollIntoView(listLabels.Items[iFirst]);
                    listLabels.ScrollIntoView(listLabels.Items[iScrollTo]);
                }
            }
        }

        /// <summary>
        /// The LabelOrder setter may throw ApplicationException; it is caught here, so command
        /// handlers carry on, and a following MoveSelectionTo still renumbers the rows.
        /// </summary>
        private void SetLabelOrder(Order labelOrder)
        {
            try
            {
                LegendFrameProperties.LabelOrder = labelOrder;
            }
            catch (System.ApplicationException)
            {
                // fall through silently
            }
        }

        #endregion sort and move commands

        /// <summary>
        /// Opens the controller's font picker seeded with the current values. Only when the picker
        /// returns true is the button preview updated and each field copied onto the edited font
        /// object; cancelling the picker changes nothing.
        /// </summary>
        private void FontButtonClick(Button button, IFontProperties fontProperties)
        {
            string fontFamily;
            double dSize;
            bool bItalic;
            bool bBold;
            System.Windows.Media.Color color;

            if (Controller.ShowFontPicker(fontProperties.FontFamily, fontProperties.Size,
                fontProperties.Italic, fontProperties.Bold, fontProperties.Color,
                out fontFamily, out dSize, out bItalic, out bBold, out color))
            {
                FontProperties myFont = new FontProperties(fontFamily, dSize, bItalic, bBold, color);
                ApplyFontToButton(button, myFont);
                
                // Fields are copied one by one onto the existing IFontProperties instance, so the
                // object LegendFrameProperties already holds gets the change instead of being
                // replaced.
                fontProperties.FontFamily = myFont.FontFamily;
                fontProperties.Size = myFont.Size;
                fontProperties.Italic = myFont.Italic;
                fontProperties.Bold = myFont.Bold;
                fontProperties.Color = myFont.Color;
            }
        }

        #region restore and font click handlers

        private void BtnTitleFontClick(object sender, RoutedEventArgs e)
        {
            FontButtonClick(btnTitleFont, LegendFrameProperties.TitleFontProperties);
        }

        private void BtnSubtitleFontClick(object sender, RoutedEventArgs e)
        {
            FontButtonClick(btnSubtitleFont, LegendFrameProperties.SubtitleFontProperties);
        }

        private void BtnLabelFontClick(object sender, RoutedEventArgs e)
        {
            FontButtonClick(btnLabelFont, LegendFrameProperties.LabelFontProperties);
        }

        /// <summary>
        /// Null buttons or font objects are skipped.
        /// </summary>
        private void ApplyFontToButton(Button button, IFontProperties fontProperties)
        {
            if (button != null && fontProperties != null)
            {
                button.FontFamily = new FontFamily(fontProperties.FontFamily);
                // This caps only the preview. For example, a 24-point font shows at 14 on the
                // button while the stored Size remains 24.
                button.FontSize = Math.Min(fontProperties.Size, 14.0); // don't let it be too big
                button.FontStyle = fontProperties.Italic ? FontStyles.Italic : FontStyles.Normal;
                button.FontWeight = fontProperties.Bold ? FontWeights.Bold : FontWeights.Normal;
                button.Foreground = new SolidColorBrush(fontProperties.Color);
            }
        }


        /// <summary>
        /// The controller rewrites the label texts to their defaults; the edit box then reloads,
        /// because the selected row's label may have changed.
        /// </summary>
        private void BtnRestoreDefaultClick(object sender, RoutedEventArgs e)
        {
            Controller.RecalcDefaultText(LegendFrameProperties);
            UpdateEditRowTextBox();
        }

        /// <summary>
        /// Handles a row's visibility checkbox. It finds the ListBoxItem that contains the box. If
        /// that item is selected and the box is not indeterminate, the new state spreads to the
        /// rest of the selection; otherwise only the column count is re-clipped.
        /// </summary>
        private void CheckBoxClick(object sender, RoutedEventArgs e)
        {
            CheckBox button = sender as CheckBox;
            if (button == null)
            {
                return;
            }

            ListBoxItem lbi = MiVisualTreeHelper.FindParent<ListBoxItem>(button);
            if (lbi == null)
            {
                return;
            }

            // If this item is selected, then unchecking/checking it
            // unchecks/checks all other selected items as well.
            if (button.IsChecked != null && lbi.IsSelected)
            {
                UpdateParentList(lbi, button.IsChecked.Value);
            }
            else
            {
                UpdateColumnCounter(lbi);
            }
        }


        /// <summary>
        /// Static, so it works from the container alone by walking the visual tree. With more than
        /// one row selected, it sets IsVisible on every selected LabelRow to the new state. In
        /// every case where a parent ListBox is found, the column count is re-clipped afterwards.
        /// </summary>
        public static void UpdateParentList(DependencyObject d, bool isChecked)
        {
            var lbi = d as ListBoxItem;
            if (lbi != null)
            {
                var listBox = MiVisualTreeHelper.FindParent<ListBox>(lbi);
                if (listBox != null)
                {
                    // if more than one item is selected, then unchecking/checking one unchecks/checks all others as well.
                    if (listBox.SelectedItems.Count > 1)
                    {
                        foreach (LabelRow item in listBox.SelectedItems.OfType<LabelRow>())
                        {
                            item.IsVisible = isChecked;
                        }
                    }
                    UpdateColumnCounter(lbi);
                }
            }
        }

        /// <summary>
        /// Static helper that reaches the dialog by walking up from the item container, then limits
        /// NumColumns to the number of visible rows, because hiding rows can leave more columns
        /// than rows.
        /// </summary>
        public static void UpdateColumnCounter(DependencyObject d)
        {
            var lbi = d as ListBoxItem;
            if (lbi != null)
            {
                var listBox = MiVisualTreeHelper.FindParent<ListBox>(lbi);
                if (listBox != null)
                {
                    var thisDialog = MiVisualTreeHelper.FindParent<LegendFramePropertiesDialog>(lbi);
                    if (thisDialog == null)
                    {
                        return;
                    }

                    // update the number of columns
                    thisDialog.LegendFrameProperties.NumColumns = ClipNumberOfColumns(thisDialog.LegendFrameProperties.NumColumns, listBox);
                }
            }
        }

        /// <summary>
        /// Returns the given container if it is selected. Otherwise it returns the first selected
        /// container in index order. Rows whose container has not been generated are skipped, and
        /// null is returned if nothing qualifies.
        /// </summary>
        public static DependencyObject GetSelectedListItem(DependencyObject d)
        {
            var lbi = d as ListBoxItem;
            if (lbi != null)
            {
                if (lbi.IsSelected)
                {
                    return d;
                }

                var listBox = MiVisualTreeHelper.FindParent<ListBox>(lbi);
                if (listBox != null)
                {
                    if (listBox.SelectedItems.Count > 0)
                    {
                        for (int i = 0; i < listBox.Items.Count; i++)
                        {
                            var lbi2 = listBox.ItemContainerGenerator.ContainerFromIndex(i) as ListBoxItem;
                            if (lbi2 != null && lbi2.IsSelected)
                            {
                                return lbi2;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Result is the requested count limited to the number of visible rows, and never below 1.
        /// For example, 4 requested with 3 visible gives 3; with 0 visible, or with no list, it
        /// gives 1.
        /// </summary>
        private static int ClipNumberOfColumns(int numColumns, ItemsControl listBox)
        {
            if (listBox == null)
            {
                return 1;
            }

            var numRows = listBox.Items.OfType<LabelRow>()
                                       .Count(row => row.IsVisible);
            
            int clippedCols = Math.Min(numRows, numColumns);

            return clippedCols <= 0 ? 1 : clippedCols;
        }

        /// <summary>
        /// Reads the text box. Empty text restores the current NumColumns. Otherwise the text is
        /// parsed and stepped up, or down but never below 1. A parse or overflow failure restores
        /// the current value into the box. The finally block always stores the clipped result, so
        /// with text "3", Increase and 2 visible rows, NumColumns becomes 2.
        /// </summary>
        private void ButtonSpinnerSpin(object sender, SpinEventArgs e)
        {
            int numColumns = 0;
            try
            {
                string numColString = txtNumColumnsValue.Text;
                if (string.IsNullOrEmpty(numColString))
                {
                    numColumns = LegendFrameProperties.NumColumns;
                    txtNumColumnsValue.Text = numColumns.ToString();
                }
                else
                {
                    numColumns = string.IsNullOrEmpty(numColString) ? 0 : Convert.ToInt32(numColString);
                    if (e.Direction == SpinDirection.Increase)
                    {
                        numColumns++;
                    }
                    else if (numColumns > 1)
                    {
                        numColumns--;
                    }
                }
            }
            catch (Exception)
            {
                numColumns = LegendFrameProperties.NumColumns;
                txtNumColumnsValue.Text = numColumns.ToString();
            }
            finally
            {
                LegendFrameProperties.NumColumns = ClipNumberOfColumns(numColumns, listLabels);
            }
        }

        private void TxtNumColumnsValuePreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marks any non-numeric character as handled, so it never reaches the column box;
            // digits pass through.
            var text = System.Convert.ToChar(e.Text);
            e.Handled = !char.IsNumber(text);
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Same parse-and-clip path as the spinner without the step: empty or unparsable text falls
        /// back to the current NumColumns, and the result is always clipped to the visible rows and
        /// stored.
        /// </summary>
        private void TxtNumColumnsValueLostFocus(object sender, RoutedEventArgs e)
        {
            var txtBox = e.OriginalSource as TextBox;
            if (txtBox == null)
            {
                return;
            }

            int numColumns = 0;
            try
            {
                string numColString = txtNumColumnsValue.Text;
                if (string.IsNullOrEmpty(numColString))
                {
                    numColumns = LegendFrameProperties.NumColumns;
                    txtNumColumnsValue.Text = numColumns.ToString();
                }
                else
                {
                    numColumns = string.IsNullOrEmpty(numColString) ? 0 : Convert.ToInt32(numColString);
                }
            }
            catch (Exception)
            {
                numColumns = LegendFrameProperties.NumColumns;
                txtNumColumnsValue.Text = numColumns.ToString();
            }
            finally
            {
                LegendFrameProperties.NumColumns = ClipNumberOfColumns(numColumns, listLabels);
            }
        }

        #endregion restore and font click handlers

        #region listbox and drag/drop handlers

        /// <summary>
        /// Gives outside code access to the label list box.
        /// </summary>
        public ListBox ListLabels
        {
            get
            {
                return listLabels;
            }
        }

        /// <summary>
        /// Press position relative to the window, used by ListPreviewMouseMove to decide when
        /// movement counts as a drag.
        /// </summary>
        private Point _startPoint;

        private void ListPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // clear selection candidate on new click
            _lrPendingClick = null;

            //
            // on shift click, cannot start with no selection in listbox
            //
            bool bIsShiftPressed = InputUtility.IsShiftPressed;
            // Shift with no earlier committed row is left to the list box, since a range needs a
            // starting row.
            bool bIsCtrlPressed = InputUtility.IsCtrlPressed;
            if (bIsShiftPressed && _lrMostRecentClick == null)
            {
                return;
            }

            // save initial click
            _startPoint = e.GetPosition(null);

            // plain ctrl click is left to the listbox
            if (bIsCtrlPressed && !bIsShiftPressed)
            {
                return;
            }
            
            Visual visualClicked = e.OriginalSource as Visual;
            // The custom press handling only applies when reordering is possible: at least two
            // rows and custom order supported. Otherwise the list box handles selection itself.
            if (visualClicked != null &&
                CanSort && LegendFrameProperties.SupportsCustomOrder)
            {
                ListBoxItem lbi = MiVisualTreeHelper.FindParent<ListBoxItem>(visualClicked);

                //
                // visible textbox and title-chevron do their own stuff
                // and all of them want to live in a hidden container
                // because the container goes nuts when you click on its children
                //
                if (IsChildWithSpecialClickHandling(visualClicked) && !bIsCtrlPressed && !bIsShiftPressed)
                {
                    // A plain click on a text, textbox or checkbox child is left to that child,
                    // but its row still becomes the anchor for a later shift-click.
                    _lrMostRecentClick = lbi.Content as LabelRow;
                    return;
                }


                //
                // on shift click, cannot start while hand-editing label text
                //
                EditableTextBlock textBlock = MiVisualTreeHelper.FindParent<EditableTextBlock>(visualClicked);
                // A shift-press on a label being edited is ignored, so selecting text in the
                // editor does not also select a range of rows.
                if (lbi != null && bIsShiftPressed && textBlock != null && textBlock.IsEditing)
                {
                    return;
                }


                if (lbi != null)
                {
                    // The row becomes a pending click; button-up later turns it into a single
                    // selection unless mouse-move starts a drag first.
                    _lrPendingClick = lbi.Content as LabelRow;
                }

                //
                // complete selection range
                //
                if (lbi != null && bIsShiftPressed)
                {
                    // Ctrl+Shift adds the range to the current selection; Shift alone replaces the
                    // selection with the range.
                    SelectRangeOfItems(!bIsCtrlPressed, _lrMostRecentClick, _lrPendingClick);
                    lbi.Focus();
                    _lrPendingClick = null;
                    e.Handled = true;   // lose mouse up, cancels the drag/move.
                    return;
                }

                //
                // start selection range
                //
                if (lbi != null && lbi.IsSelected)
                {
                    // Holding back the press on an already selected row stops the list box from
                    // collapsing a multi-selection, so several rows can be dragged together. The
                    // single-selection decision waits for button-up.
                    e.Handled = true;   // win, then handle it in PreviewMouseUp
                }
            }
        }

        /// <summary>
        /// A changed label text makes an alphabetical order stale, so label-based sorting is
        /// replaced by Custom order.
        /// </summary>
        private void LabelRowTextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != e.NewValue)
            {
                ChangeAscDescToCustomSort();
            }
        }

        /// <summary>
        /// Only LabelAscending and LabelDescending depend on label text, so only those switch to
        /// Custom; Ascending, Descending, Default and Custom are kept.
        /// </summary>
        private void ChangeAscDescToCustomSort()
        {
            // while dialog is loading, we get change notifications that we should ignore
            if (!this.IsLoaded)
            {
                return;
            }

            if (LegendFrameProperties.LabelOrder == Order.LabelAscending ||
                LegendFrameProperties.LabelOrder == Order.LabelDescending)
            {
                SetCustomSortOrder();
            }
        }

        /// <summary>
        /// Text held from focus-in to focus-out, so leaving the box without changing anything does
        /// not disturb the sort order.
        /// </summary>
        private string SavedTextBoxContent { get; set; }
        private void EditTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            var txtBox = sender as TextBox;
            this.SavedTextBoxContent = txtBox == null ? null : txtBox.Text;
        }
        private void EditTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            var txtBox = sender as TextBox;
            if (txtBox != null)
            {
                if (txtBox.Text != this.SavedTextBoxContent)
                {
                    ChangeAscDescToCustomSort();
                }
            }
            this.SavedTextBoxContent = null;
        }

        /// <summary>
        /// These three properties raise no change notification, so bindings show the support flags
        /// as they were when read.
        /// </summary>
        public Visibility RecordCountButtonVisibility
        {
            get
            {
                return (LegendFrameProperties.SupportsRecordCount) ?
                    Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility ReorderButtonsVisibility
        {
            get
            {
                return (LegendFrameProperties.SupportsCustomOrder) ?
                    Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility DefaultSortButtonVisibility
        {
            get
            {
                return (LegendFrameProperties.SupportsDefaultOrder) ?
                    Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Anchor for shift-click ranges: the last row committed by button-up, or the row whose
        /// special child was clicked.
        /// </summary>
        private LabelRow _lrMostRecentClick;
        /// <summary>
        /// If the press was not used up by a drag or a shift range, the selection collapses to the
        /// pressed row, which also becomes the new anchor. The drag pointer is hidden in every
        /// case.
        /// </summary>
        private void ListPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_lrPendingClick != null)
            {
                Visual visualClicked = e.OriginalSource as Visual;
                var lbi = listLabels.ItemContainerGenerator.ContainerFromItem(_lrPendingClick) as ListBoxItem;
                if (visualClicked != null && lbi != null)
                {
                    listLabels.UnselectAll();
                    lbi.IsSelected = true;
                    listLabels.SelectedItem = _lrPendingClick;
                    _lrMostRecentClick = _lrPendingClick;
                    lbi.Focus();
                    _lrPendingClick = null;
                }
            }
            HideDragPointer();
        }

        /// <summary>
        /// Row pressed but not yet resolved as a click or a drag. It is cleared on each new press,
        /// after a shift range, after a commit and after a drop.
        /// </summary>
        private LabelRow _lrPendingClick;
        /// <summary>
        /// Starts a drag only while a pending row exists, the left button is held and the pointer
        /// has moved past the system minimum drag distance on either axis.
        /// </summary>
        private void ListPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_lrPendingClick == null)
            {
                return;
            }

            var listbox = sender as ListBox;
            Visual iElemClicked = e.OriginalSource as Visual;
            if (iElemClicked != null && listbox != null)
            {
                Point ptCurrent = e.GetPosition(null);
                var objVectorDist = _startPoint - ptCurrent;

                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    if ((System.Math.Abs(objVectorDist.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                        (System.Math.Abs(objVectorDist.Y) > SystemParameters.MinimumVerticalDragDistance))
                    {
                        ListBoxItem lbi = MiVisualTreeHelper.FindParent<ListBoxItem>(iElemClicked);
                        if (lbi != null)
                        {
                            // The payload is only a placeholder. The drop handler moves the
                            // current selection and reads only the format key.
                            var data = new DataObject(_miDragReorderFormat, "dummy object");
                            DragDrop.DoDragDrop(lbi, data, DragDropEffects.Move);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Foreign data gets no drop effect, so the cursor shows that dropping is refused.
        /// </summary>
        private void ListDragEnter(object sender, DragEventArgs e)
        {
            // abort early if the drop is of a different format
            if (!e.Data.GetDataPresent(_miDragReorderFormat))
            {
                e.Effects = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The drop target is the index of the row under the cursor plus _relativePosition. For
        /// example, dropping on the lower half of the row at index 2 calls MoveSelectionTo(3), so
        /// the block lands after that row.
        /// </summary>
        private void ListDrop(object sender, DragEventArgs e)
        {
            HideDragPointer();

            // abort early if the drop is of a different format
            if (e.Data.GetDataPresent(_miDragReorderFormat))
            {
                int droppedIdx = GetItemIndexAtDragPosition(e);

                if (droppedIdx >= 0)
                {
                    SetCustomSortOrder();
                    MoveSelectionTo(droppedIdx + _relativePosition);

                    if (btnOk != null)
                    {
                        btnOk.Focus();
                    }
                    // Focus ends on the first selected, generated row, so keyboard navigation
                    // continues from the moved block.
                    if (listLabels != null)
                    {
                        listLabels.Focus();

                        // focus on the first selected item
                        for (int i = 0; i < listLabels.Items.Count; i++)
                        {
                            var lbi2 = listLabels.ItemContainerGenerator.ContainerFromIndex(i) as ListBoxItem;
                            if (lbi2 != null && lbi2.IsSelected)
                            {
                                lbi2.Focus();
                                break;
                            }
                        }
                    }
                }
            }

            // Cleared so a later button-up does not collapse the moved selection to the originally
            // pressed row.
            _lrPendingClick = null;
        }

        /// <summary>
        /// 0 when the cursor is in the upper half of the row under it (insert before), 1 in the
        /// lower half (insert after). Both the drop and the pointer position use it.
        /// </summary>
        private int _relativePosition;
        /// <summary>
        /// Last row the cursor was over. It keeps its value while the cursor is over non-row parts
        /// of the list, so the pointer stays at that row.
        /// </summary>
        private ListBoxItem _draggingOverLbi;
        private void ListDragOver(object sender, DragEventArgs e)
        {
            // We can skip the drag handling if the drop is of an unsupported data type - this will  
            // also prevent the cursor from displaying the drop-allowed symbol.
            if (!e.Data.GetDataPresent(_miDragReorderFormat))
            {
                return;
            }

            // make sure the list containing the dragged obj is being displayed
            int draggingOverIdx = GetItemIndexAtDragPosition(e);
            // Auto-scroll: within 100 units of the list's top edge, the row above is brought into
            // view; elsewhere the row below, so dragging near an edge keeps revealing more rows.
            if (draggingOverIdx >= 0)
            {
                var pt = e.GetPosition(listLabels);
                if (pt.Y < 100)    // we are within a hotspot at the top of the list
                {
                    listLabels.ScrollIntoView(listLabels.Items[draggingOverIdx]);
                    if (draggingOverIdx > 0)
                    {
                        listLabels.ScrollIntoView(listLabels.Items[draggingOverIdx - 1]);
                    }
                }
                else
                {
                    listLabels.ScrollIntoView(listLabels.Items[draggingOverIdx]);
                    if (draggingOverIdx < listLabels.Items.Count - 1)
                    {
                        listLabels.ScrollIntoView(listLabels.Items[draggingOverIdx + 1]);
                    }
                }
            }

            // 
            // I used to calculate and drag feedback a pointer and indicate whether the 
            // dropped items will be moved above or below the dragged-over item. The 
            // problem is that it is hard to calculate the exact item being dropped
            // over, and you would end up with pointers being dislayed above and below the
            // same list item sometimes. Also, the pointer I was using to display the
            // drop location did not scroll out with the ListBox if the ListBox was 
            // scrolled during the DragDrop method... so the pointer was still in view 
            // even though the ListBox was scrolled beyond it. 
            //
            // To work around the first two issues, I nail the drop hotspot to the list
            // item moust over. The user will always see the insertion point at the 
            // bottom of the last moused-over item. Since the list items themselves 
            // scroll, the insertion location always also  moves inappropriately.
            //
            Visual visual = e.OriginalSource as Visual;
            if (visual != null)
            {
                _draggingOverLbi = MiVisualTreeHelper.FindParent<ListBoxItem>(visual);
                if (_draggingOverLbi != null)
                {
                    Point pt = e.GetPosition(_draggingOverLbi);
                    // Compares the cursor's Y inside the row with half the row's height to decide
                    // between before and after.
                    _relativePosition = pt.Y < (_draggingOverLbi.ActualHeight / 2.0) ? 0 : 1;
                }
            }

            GiveCustomDragFeedback(_draggingOverLbi);
        }

        /// <summary>
        /// DragLeave also fires when moving between children of the list, so the pointer is hidden
        /// only when the position is really outside the list's bounds.
        /// </summary>
        private void ListDragLeave(object sender, DragEventArgs e)
        {
            // hide the feedback pointer if the cursor left the listbox, since we don't support
            // dropping outside the box (because we want to keep exact track of the hotspot)
            Point p = e.GetPosition(listLabels);
            if ((p.X < 0) || (p.X > listLabels.ActualWidth) || (p.Y < 0) || (p.Y > listLabels.ActualHeight))
            {
                HideDragPointer();
            }
        }

        /// <summary>
        /// Hit-tests at the cursor and walks up to the enclosing ListBoxItem; returns -1 when the
        /// cursor is not over a row.
        /// </summary>
        private int GetItemIndexAtDragPosition(DragEventArgs e)
        {
            int iIndex = -1;
            HitTestResult hit = System.Windows.Media.VisualTreeHelper.HitTest(listLabels, e.GetPosition(listLabels));
            ListBoxItem lbi = MiVisualTreeHelper.FindParent<ListBoxItem>(hit.VisualHit as Visual);
            if (lbi != null)
            {
                iIndex = GetListBoxItemIndex(lbi);
            }

            return iIndex;
        }

        /// <summary>
        /// Items holds the data rows, so the search matches either the container itself or its
        /// LabelRow content; -1 if neither is found.
        /// </summary>
        private int GetListBoxItemIndex(ListBoxItem lbi)
        {
            int iIndex = -1;
            if (lbi != null)
            {
                LabelRow lblRow = lbi.Content as LabelRow;
                for (int i = 0; i < listLabels.Items.Count; i++)
                {
                    if (listLabels.Items[i] == lbi || listLabels.Items[i] == lblRow)
                    {
                        iIndex = i;
                        break;
                    }
                }
            }
            return iIndex;
        }

        /// <summary>
        /// Linear search by reference; -1 for null or for a row that is not in Items.
        /// </summary>
        private int GetLabelRowIndex(LabelRow lblRow)
        {
            int iIndex = -1;
            if (lblRow != null)
            {
                for (int i = 0; i < listLabels.Items.Count; i++)
                {
                    if (listLabels.Items[i] == lblRow)
                    {
                        iIndex = i;
                        break;
                    }
                }
            }
            return iIndex;
        }

        /// <summary>
        /// Selects every row between the two rows, inclusive. The indexes are swapped when needed,
        /// so an anchor at 7 with a shift-click at 3 selects 3 through 7. Nothing is selected if
        /// either row is missing, though the selection may already have been cleared.
        /// </summary>
        private void SelectRangeOfItems(bool bClearSelectionFirst, LabelRow lblRowClicked, LabelRow lblRowShiftClicked)
        {
            if (bClearSelectionFirst)
            {
                listLabels.UnselectAll();
            }

            int iMostRecentClick = GetLabelRowIndex(lblRowClicked);
            int iShiftClick = GetLabelRowIndex(lblRowShiftClicked);
            if (iMostRecentClick >= 0 && iShiftClick >= 0)
            {
                Cursor cursorStored = this.Cursor;
                this.Cursor = Cursors.Wait;
                // The scroll offset is saved because selecting each row can scroll the list; it is
                // restored once the loop finishes.
                var viewer = listLabels.Template.FindName("Scroller", listLabels) as ScrollViewer;
                double offset = 0.0;
                if (viewer != null)
                {
                    offset = viewer.VerticalOffset;
                }

                // range must go from low index to high index
                if (iMostRecentClick > iShiftClick)
                {
                    int iTemp = iMostRecentClick;
                    iMostRecentClick = iShiftClick;
                    iShiftClick = iTemp;
                }

                // SelectItemByIndex scrolls as it goes,
                // which can move the most recent click item out from under the mouse
                // subsequently slamming the cursor to the beginning of the list
                for (int i = iMostRecentClick; i <= iShiftClick; i++)
                {
                    SelectItemByIndex(i);
                }


                // ...so restore orginal view point after selections are complete
                // must redraw first, to get all scrolls to complete, before restoring
                if (viewer != null)
                {
                    listLabels.UpdateLayout();
                    viewer.ScrollToVerticalOffset(offset);
                    listLabels.UpdateLayout();
                }

                this.Cursor = cursorStored;
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored. A row with no container yet (virtualized) is scrolled
        /// into view so its container is generated; if there is still no container, the row stays
        /// unselected.
        /// </summary>
        private void SelectItemByIndex(int idx)
        {
            if (idx < 0 || idx >= listLabels.Items.Count)
            {
                return;
            }

            var lbi = listLabels.ItemContainerGenerator.ContainerFromIndex(idx) as ListBoxItem;
            if (lbi == null)
            {
                // implement full container recognition by scrolling in invisible portions
                listLabels.ScrollIntoView(listLabels.Items[idx]);
                lbi = listLabels.ItemContainerGenerator.ContainerFromIndex(idx) as ListBoxItem;
            }

            if (lbi != null)
            {
                lbi.IsSelected = true;
            }
        }

        /// <summary>
        /// True when the click landed on, or inside, a TextBlock, TextBox or CheckBox; those
        /// children handle their own clicks.
        /// </summary>
        private bool IsChildWithSpecialClickHandling(Visual v)
        {
            return v is TextBlock || MiVisualTreeHelper.FindParent<TextBlock>(v) != null ||      // LabelRow editable label field
                   v is TextBox || MiVisualTreeHelper.FindParent<TextBox>(v) != null ||          // Any TextBox
                   v is CheckBox || MiVisualTreeHelper.FindParent<CheckBox>(v) != null;          // visible key
        }

        #endregion listbox handlers

        #region custom drag feedback pointer

        /// <summary>
        /// Only the top margin moves; point.Y is in the list's coordinates, as computed by
        /// GiveCustomDragFeedback.
        /// </summary>
        public void ShowDragPointer(Point point)
        {
            imgDragPointer.Visibility = Visibility.Visible;
            imgDragPointer.Margin = new Thickness(imgDragPointer.Margin.Left, point.Y, 0, 0);
        }

        public void HideDragPointer()
        {
            imgDragPointer.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Puts the pointer at the top edge of the row, or at its bottom edge when
        /// _relativePosition is 1, marking where a drop would insert; with no row, the pointer is
        /// hidden.
        /// </summary>
        protected void GiveCustomDragFeedback(ListBoxItem lbi)
        {
            if (null == lbi)
            {
                HideDragPointer();
            }
            else
            {
                GeneralTransform gtItem = lbi.TransformToAncestor(listLabels);
                Point ptItem = gtItem.Transform(new Point(0, 0));

                if (_relativePosition == 1) // after
                {
                    ptItem.Y += lbi.ActualHeight;
                }

                ShowDragPointer(ptItem);
            }
        }

        #endregion custom drag feedback pointer
    }
}
