/*
 * Shows one program file's details in a user control: header fields, supported chips and the
 * remark go into a ProgramDetailViewModel, and the file's functions are drawn two ways, as a
 * byte-by-bit table in gridFunctionDesc and as named groups in groupGrid. RefreshFunctionDesc is
 * the entry point. It rebuilds the table cell by cell through the header and data helpers, asks
 * the view model for lost functions, then builds the grouped view, and it hides the tab when the
 * ini file is missing or any step throws. The remembered _programFile is what the remark button
 * edits, and the edited remark is broadcast through the MVVM Light messenger. Two radio buttons
 * switch which view is visible, and a wheel handler passes scrolling on to the enclosing
 * ScrollViewer once an inner one reaches its edge.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common.Controls;
using Common.Params;
using GalaSoft.MvvmLight.Messaging;
using LangStrResource;
using Microsoft.Win32;
using Nova.Base.SplashToWPF;
using Nova.SampleFrameWork.UI.Wpf.Class;
using ProgramInfo.Entity;
using ProgramInfo.MVVM;
using Image = System.Windows.Controls.Image;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;

namespace ProgramInfo
{
    /// <summary>
    /// ProgramDetail.xaml 的交互逻辑
    /// </summary>
    public partial class ProgramDetail : UserControl
    {
        /// <summary>
        /// Text colour for header labels and function cells; the brushes below give the header row
        /// fill, the white cell fill, the cell border colour and the grey used for unsupported or
        /// unnamed functions.
        /// </summary>
        private Brush foreground = new SolidColorBrush(Color.FromRgb(51, 51, 51));
        private Brush borderBrush = new SolidColorBrush(Color.FromRgb(186, 186, 186));
        private Brush background = new SolidColorBrush(Color.FromRgb(237, 243, 245));
        private Brush whiteBackground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        private Brush headerBorderBrush = new SolidColorBrush(Color.FromRgb(229, 236, 239));
        private Brush colBackBrush = new SolidColorBrush(Color.FromRgb(222, 222, 222));
        private Brush notSupportBrush = new SolidColorBrush(Color.FromRgb(171, 171, 171));
        /// <summary>
        /// Bound as DataContext in the constructor; RefreshFunctionDesc writes every detail value
        /// into it and asks it which functions are lost.
        /// </summary>
        private ProgramDetailViewModel viewModel;
        /// <summary>
        /// Last remark dialog opened by btnRemark_Click, kept so that a later click can close it
        /// before opening a new one.
        /// </summary>
        private ProgramInfoRemarkEdit _editView;
        public ProgramDetail()
        {
            InitializeComponent();
            viewModel = new ProgramDetailViewModel();
            DataContext = viewModel;
            // The grouped view is selected at start; RefreshFunctionByGroupView switches to the
            // original table when the file defines no groups.
            group.IsChecked = true;
        }

        /// <summary>
        /// File last passed to RefreshFunctionDesc, kept even when it is null or has no ini file;
        /// btnRemark_Click edits the remark on this object.
        /// </summary>
        private ProgramFile _programFile;
        public void RefreshFunctionDesc(ProgramFile programFile)
        {
            try
            {
                // _programFile is set first, so the remark button never acts on a previously
                // shown file. A null file or a missing ini file then hides the tab.
                _programFile = programFile;
                if(!File.Exists(programFile?.FileIniPath))
                {
                    tabFunctionDesc.Visibility = Visibility.Collapsed;
                    return;
                }
                DetailInfo detailInfo = DetailsOperation.GetDetails(programFile);
                viewModel.ProName = detailInfo.ProgarmName;
                viewModel.ProVersion = detailInfo.ProgarmVerStr;
                viewModel.ProType = detailInfo.ProgarmTypeStr;
                viewModel.DeviceType = detailInfo.ProgarmTypeName;
                viewModel.ProDesc = detailInfo.ProgarmDescribe;
                viewModel.ProTime = detailInfo.ProgarmTime;
                viewModel.MCUVersion = programFile.MCUVersion;
                viewModel.MCUNote = programFile.MCUNote;
                viewModel.FPGAVersion = programFile.FPGAVersion;
                viewModel.FPGANote = programFile.FPGANote;
                viewModel.Remark = programFile.Remark;
                //支持的芯片型号
                viewModel.SupportChips = new ObservableCollection<IniChipInfo>(programFile.ChipSupports.OrderBy(x=>x.ChipName));

                // Entries left from the previously shown file are removed before the table is
                // rebuilt.
                if (viewModel.LoseFunctiontems.Any())
                {
                    viewModel.LoseFunctiontems.Clear();
                }
                //构造功能列表
                this.gridFunctionDesc.Children.Clear();
                // Row and column definitions are cleared as well, because the layout depends on
                // this file's function count.
                this.gridFunctionDesc.RowDefinitions.Clear();
                this.gridFunctionDesc.ColumnDefinitions.Clear();

                int totalCol = detailInfo.dicDes.Keys.Count;
                // A function's row comes from the last three hex digits of its Byte, and rows
                // start at 0x222 (546). Example: a highest Byte of "0x0225" gives 0x225 = 549, so
                // 549 - 544 - 1 = 4 data rows, covering 0x222 to 0x225. A null Byte counts as 0. A
                // null functions list gives -1, so no row definitions are added. An empty list
                // makes Max throw, and the catch then hides the tab.
                int totalRow = (programFile.IniInfo.functions?.Select(s => Convert.ToInt32(s?.Byte?.Substring((s.Byte.Length >= 3 ? s.Byte.Length : 3) - 3) ?? "0", 16)).Max() ?? 544) - 544 - 1;//存了功能的最大行数
                // The count taken from dicDes is replaced by a fixed 8, one column for each of the
                // bits 1 to 8.
                totalCol = 8;
                //创建列
                for (int col = 0; col < totalCol + 1; col++)
                {
                    // Column 0 is the fixed 65-pixel row-number column; columns 1 to 8 share the
                    // remaining width equally.
                    if (col == 0)
                    { gridFunctionDesc.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) }); }
                    else
                    {
                        gridFunctionDesc.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    }
                }
                //创建行
                for (int row = 0; row < totalRow + 1; row++)
                {
                    // One header row plus totalRow data rows, each at least 30 pixels high;
                    // ChipHeight below relies on that 30.
                    gridFunctionDesc.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star), MinHeight = 30 });
                }

                // Row-number cells for the data rows; the next loop adds the header row cells,
                // including the blank corner at (0, 0).
                for (int row = 1; row < totalRow + 1; row++)//行头，带字母的
                {
                    putFunctionListHeaderGrid(row, 0);
                }
                for (int col = 0; col < totalCol + 1; col++)//首行00~7列
                {
                    putFunctionListHeaderGrid(0, col);
                }
                // Data cells are addressed by zero-based row and bit index;
                // putDataToFunctionListGrid shifts them past the header row and column and mirrors
                // the bit order.
                for (int row = 0; row < totalRow; row++)
                {
                    for (byte col = 0; col < totalCol; col++)
                    {
                        putDataToFunctionListGrid(row, col, programFile);
                    }
                }
                // Height reserved for the table, e.g. 4 data rows plus the header give 5 * 30 =
                // 150.
                viewModel.ChipHeight = gridFunctionDesc.RowDefinitions.Count*30;

                // 计算功能缺失
                viewModel.GetLostFunctionTips();
                // The tab is shown before the grouped view is built, but an exception there still
                // reaches the catch and hides it again.
                tabFunctionDesc.Visibility = Visibility.Visible;

                RefreshFunctionByGroupView(programFile);
            }
            catch
            {
                // Any failure while reading details or building either view hides the whole tab
                // instead of leaving a partial table.
                tabFunctionDesc.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// 通过分组显示
        /// </summary>
        /// <param name="programFile"></param>
        private void RefreshFunctionByGroupView(ProgramFile programFile)
        {
            // Group labels and panels from the previous file are removed before the new groups are
            // added.
            groupGrid.Children.Clear();

            List<FuncGroup> groups = new List<FuncGroup>();
            //是否支持分组
            if (programFile.IniInfo.FuncGroups == null)
            {
               
                // With no groups in the ini file, the original table radio is selected, the
                // grouped option is disabled, and nothing is drawn in groupGrid.
                original.IsChecked = true;
                group.IsEnabled = false;
            }
            else
            {
                // Re-enabled here so that a file with groups works again after one without.
                group.IsEnabled = true;
                //分组
                foreach (var item in programFile.IniInfo.FuncGroups)
                {
                    // Only the group headers are copied here; functions are attached to them in
                    // the next loop.
                    groups.Add(new FuncGroup
                    {
                        GroupId = item.GroupId,
                        NameCN = item.NameCN,
                        NameEn = item.NameEn,
                    });

                }
                //添加分组数据
                foreach (var func in programFile.IniInfo.functions)
                {
                    // This local group hides the radio-button field inside the loop. A function
                    // whose GroupId matches no group is skipped, and when two groups share an id,
                    // Find returns the first.
                    var group = groups.Find(g => g.GroupId == func.GroupId);
                    group?.Functions.Add(new Function
                    {
                        NameCN = func.NameCN,
                        GroupId = func.GroupId,
                        NameEn = func.NameEn,
                        Bit = func.Bit,
                        Byte = func.Byte,
                        Enable = func.Enable,
                    });

                }

                // Each group takes two auto-sized rows, its title at row 2i and its function panel
                // at row 2i+1, so group 0 uses rows 0 and 1 and group 1 uses rows 2 and 3.
                for (int i = 0; i < groups.Count; i++)
                {
            
                    groupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    groupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });//功能区域
           
       
                    string groupName = string.Empty;
                    // ConstValue.CurLang "en" selects the English name; any other value selects
                    // the Chinese one.
                    if (ConstValue.CurLang == "en")
                    {
                        groupName = groups[i].NameEn;
                    }
                    else
                    {
                        groupName = groups[i].NameCN;
                    }

                    // The title carries the number of functions attached to the group, e.g. three
                    // functions give "name (3)".
                    var groupLable = new TextBlock()
                    {
                        Text = $"{groupName} ({groups[i].Functions.Count})",
                        FontSize = 14,
                        Height = 24,
                        Margin = new Thickness(0, 12, 0, 0),
                        Foreground = Brushes.Black,
                        FontWeight =FontWeights.Bold,
                    };
                    Grid.SetRow(groupLable, i * 2);
                    groupGrid.Children.Add(groupLable);

                    // Items flow left to right and wrap at the panel edge; with ItemWidth and
                    // ItemHeight set to NaN, each item takes its own content size.
                    var functionPanel = new WrapPanel
                    {
                        Orientation = Orientation.Horizontal,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        ItemWidth = double.NaN,
                        ItemHeight = double.NaN,
                        Margin = new Thickness(0, 0, 0, 0),
                    };

                    string data = "";
                    // 遍历当前分组下的所有功能
                    foreach (var func in groups[i].Functions)
                    {
                        // Each item starts as supported, with the success icon and dark grey text,
                        // and the checks below can change that.
                        ImageSource tipImg = (DrawingImage)FindResource("Success_Tips");
                        bool lostFunc = false;

                        Brush textForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4B5052"));

                        if (ConstValue.CurLang == "en")
                        {
                            data = func.NameEn;
                        }
                        else
                        {
                            data = func.NameCN;
                        }

                        // An empty name and a name with a leading underscore are both shown as
                        // unsupported: grey text and the disabled icon, with the underscore
                        // removed for display.
                        if (string.IsNullOrEmpty(data))
                        {
                            textForeground = notSupportBrush;
                            data = string.Empty;
                            tipImg = (DrawingImage)FindResource("Funtion_IsEnable");
                        }
                        else
                        {
                            if (data.StartsWith("_"))
                            {
                                textForeground = notSupportBrush;
                                data = data.Substring(1);
                                tipImg = (DrawingImage)FindResource("Funtion_IsEnable");
                            }
                        }

                        var stateIcon = new Image
                        {
                            Source = tipImg,
                            Width = 16,
                            Height = 16,
                            Stretch = Stretch.Uniform,

                            Margin = new Thickness(0, 0, 4, 0),
                            HorizontalAlignment = HorizontalAlignment.Center,
                            VerticalAlignment = VerticalAlignment.Center
                        };

                        var textData = new TextBlock()
                        {
                            Text = data,
                            Foreground = textForeground,
                            TextTrimming = TextTrimming.CharacterEllipsis,
                            VerticalAlignment = VerticalAlignment.Center,
                        };

                        textData.ToolTip = new ToolTip()
                        {
                            Content = data
                        };

                        // A lost function overrides both states above with red text and the lost
                        // icon.
                        lostFunc = viewModel.IsLostFunctiontems(func, programFile.IniInfo);
                        if (lostFunc)
                        {
                            textData.Foreground = Brushes.Red;
                            stateIcon.Source = (DrawingImage)FindResource("Funtion_lost");
                        }

                        // Icon and name sit side by side; the 16-pixel right margin separates
                        // neighbouring items in the wrap panel.
                        var itemGrid = new StackPanel()
                        {
                            Orientation= Orientation.Horizontal,
                            Height = 24,
                            Margin = new Thickness(0, 8, 16, 6),
                            VerticalAlignment = VerticalAlignment.Center,
                        };
                        itemGrid.Children.Add(stateIcon);
                        itemGrid.Children.Add(textData);

                        functionPanel.Children.Add(itemGrid);
                        
                    }
                    Grid.SetRow(functionPanel, i * 2 + 1);
                    groupGrid.Children.Add(functionPanel);

                }

            }
        }

        /// <summary>
        /// Builds one header cell. Row 0 shows the column numbers 1 to 8 on the light header fill,
        /// column 0 shows the row numbers on white, and (0, 0) is left blank.
        /// </summary>
        private void putFunctionListHeaderGrid(int row, int col)
        {
            var headerLable = new TextBlock
            {
                Text = ((row == 0) ? col : row).ToString(),
                FontSize = 12,
                HorizontalAlignment = row == 0 ? HorizontalAlignment.Left : HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Foreground = foreground,
                TextWrapping = TextWrapping.WrapWithOverflow,
            };

            // Every cell gets right and bottom edges, only column 0 gets a left edge and only row
            // 0 a top edge, so neighbouring cells do not draw the same line twice.
            var borderHeaderBord = new Border
            {
                Padding = new Thickness(5, 0, 0, 0),
                BorderThickness = new Thickness((col != 0 ? 0 : 1), 0, 1, 1),
                Background = row != 0 ? this.whiteBackground : this.background,
                BorderBrush = headerBorderBrush,
                Child = headerLable
            };

            if (row == 0)
            {
                headerLable.FontWeight = FontWeights.Bold;
                borderHeaderBord.BorderThickness = new Thickness(0, 1, 1, 1);
            }

            if (row == 0 && col == 0)
            {
                borderHeaderBord.BorderThickness = new Thickness(1, 1, 1, 1);
                headerLable.Text = string.Empty;
            }

            Add2Grid(borderHeaderBord, row, col);
        }

        /// <summary>
        /// Fills the cell for data row row and bit col + 1. It takes the first function whose Byte
        /// lands on this row and whose Bit matches, or else builds a default lookup, then adds a
        /// styled cell to gridFunctionDesc.
        /// </summary>
        private void putDataToFunctionListGrid(int row, byte col, ProgramFile programFile)
        {
            // Without an ini function list no data cell is drawn, and the grid keeps only its
            // headers.
            if (programFile.IniInfo == null || programFile.IniInfo.functions == null) return;

            string data = "";
            var lostFunc = false;
            foreach (Function func in programFile.IniInfo.functions)
            {
                // Drops the "0x" prefix and keeps the low 12 bits. For example, "0x0222" gives
                // "222", which matches row 0 because 0 + 546 = 0x222. The comparison is in upper
                // case, since ToString("X") is upper and Convert.ToString(..., 16) is lower. A null
                // Byte converts to 0 and matches no row.
                string byteStr = Convert.ToString(Convert.ToInt32(func.Byte?.Substring(2), 16) & 0X0FFF, 16);
                if ((row + 546).ToString("X") == byteStr.ToUpper())
                {
                    // Bits are one-based: col 0 matches Bit 1 and col 7 matches Bit 8. The first
                    // match ends the search, so for a duplicate byte and bit the earlier function
                    // wins.
                    if (func.Bit == col + 1)
                    {
                        lostFunc = viewModel.IsLostFunctiontems(func, programFile.IniInfo);
                        data = DetailsOperation.GetLangResource(func);
                        break;
                    }
                }
            }

            // 如果没找到明确的功能，创建一个默认值
            if (string.IsNullOrEmpty(data))
            {
                // Reached when no function matched or the matched text was empty. A Function is
                // built for this cell's byte and bit and its text is looked up the same way, e.g.
                // row 0 and col 2 give Byte "0x02000222" and Bit 3. lostFunc stays false for it.
                Function f = new Function();
                f.Byte = "0x02000" + Convert.ToString((546 + row), 16);
                f.Bit = (byte)(col + 1);
                f.NameEn = "";

                data = DetailsOperation.GetLangResource(f);
            }

            var funcText = new TextBlock
            {
                Text = data,
                FontSize = 12,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Foreground = foreground,
                TextWrapping = TextWrapping.WrapWithOverflow
            };
            //当返回结果有下划线时，设置不支持色
            if (data.StartsWith("_"))
            {
                // A leading underscore marks the function as unsupported: grey text without the
                // underscore and, further down, no success icon.
                funcText.Foreground = notSupportBrush;
                funcText.Text = data.Substring(1);
            }

            //无值时，设置不支持色
            if (string.IsNullOrEmpty(data))
            {
                // This also runs when the default lookup returns nothing, which leaves a blank
                // grey cell.
                funcText.Foreground = notSupportBrush;
                funcText.Text = string.Empty;
            }

            var grid = new Grid();
            // A fixed 20-pixel icon column and a 140-pixel text column, so long names wrap within
            // 140 pixels.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(140) });
            // The success icon appears only for a non-empty name without the underscore prefix.
            if (!string.IsNullOrEmpty(data) && !data.StartsWith("_"))
            {
                ImageSource tipImg = (DrawingImage)FindResource("Success_Tips");
                var stateIcon = new Image
                {
                    Source = tipImg,
                    Width = 15,
                    Height = 15,
                    Margin = new Thickness(2, 2, 2, 2),
                    Stretch = Stretch.Uniform,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };

                grid.Children.Add(stateIcon);
                Grid.SetColumn(stateIcon, 0);
                Grid.SetRow(stateIcon, 0);
            }


            grid.Children.Add(funcText);
            Grid.SetColumn(funcText, 1);
            Grid.SetRow(funcText, 0);

            var borderstate = new Border
            {
                Padding = new Thickness(10, 0, 0, 0),
                BorderThickness = new Thickness(0, 0, 1, 1),
                Background = whiteBackground,
                BorderBrush = headerBorderBrush,
                Child = grid,
            };
            // Mirrors the bit order so that bit 8 is drawn in the first data column and bit 1 in
            // the last, e.g. col 0 becomes 7 and lands in grid column 8.
            col = (byte)(7 - col);//序号翻转

            if (lostFunc)
            {
                // A lost function is marked by a pale red cell fill, while its text keeps the
                // colour chosen above.
                borderstate.Background = new SolidColorBrush(Colors.MistyRose);
            }
            // Moves the cell past the header row and the row-number column.
            Add2Grid(borderstate, row + 1, col + 1);
        }

        /// <summary>
        /// Adds a cell to gridFunctionDesc and sets its attached row and column; callers pass
        /// indexes that already include the header offsets.
        /// </summary>
        private void Add2Grid(Border b, int rowIndex, int colIndex)
        {
            this.gridFunctionDesc.Children.Add(b);
            Grid.SetColumn(b, colIndex);
            Grid.SetRow(b, rowIndex);
        }


        private void btnRemark_Click(object sender, RoutedEventArgs e)
        {
            // Nothing can be edited until RefreshFunctionDesc has been given a file.
            if (_programFile == null)
            {
                return;
            }
            // A previous dialog is closed first, and any exception from closing it is ignored.
            if (_editView != null)
            {
                try
                {
                    _editView?.Close();
                }
                catch
                {
                    // ignored
                }
            }

            _editView = new ProgramInfoRemarkEdit(_programFile);
            // The old remark is read before the dialog opens, because the Remark read from the
            // same object afterwards is taken as the new value.
            string oldRemark = _programFile.Remark;
            if (_editView.ShowDialog() == true)
            {
                // The wait splash stays up while the view model is updated and the message is
                // sent, then reports success and closes.
                Splasher.Show(typeof(WaitWindow), false);
                Splasher.Status = "正在保存...".GetLangStrEx("publishSaveing");

                viewModel.Remark = _programFile.Remark;

                Dictionary<string, string> data = new Dictionary<string, string>();
                // msg holds the file name and old remark on one line and the new remark on the
                // next, e.g. "a.bin,old: x" then "new: y".
                data.Add("msg", _programFile.FileName + ",old: " + oldRemark + Environment.NewLine + "new: " + _programFile.Remark);
                data.Add("programfileName", _programFile.FileName);
                data.Add("remark", _programFile.Remark);
                // Receivers registered for Dictionary<string, string> under the token
                // "ProgramFile.EditRemark" get the message, file name and new remark; no file is
                // written in this method.
                Messenger.Default.Send<Dictionary<string, string>>(data, "ProgramFile.EditRemark");

                Splasher.Status = "保存成功".GetLangStrEx("CabinetStr_SaveSucess");
                Splasher.Close();
            }

        }

        /// <summary>
        /// 子 ScrollViewer 鼠标滚轮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // 找到当前滚动的子 ScrollViewer
            ScrollViewer childScrollViewer = null;

            // A FilterDataGrid sender is searched for its first inner ScrollViewer, a ScrollViewer
            // sender is used as it is, and any other sender is ignored.
            if(sender is FilterDataGrid batchGrid&&batchGrid!=null)
            {
                childScrollViewer = FindChild<ScrollViewer>(batchGrid);
            }
            else if (sender is ScrollViewer scroll&&scroll!=null)
            {
                childScrollViewer = scroll;
            }

            if (childScrollViewer == null)
            {
                return;
            }

            // 获取最外层的 ScrollViewer
            ScrollViewer parentScrollViewer = GetParentScrollViewer(childScrollViewer);

            // Without an enclosing ScrollViewer the wheel is left to the child.
            if (parentScrollViewer != null)
            {
                // 判断子 ScrollViewer 是否已经滚动到最底部
                if ((childScrollViewer.VerticalOffset >= childScrollViewer.ScrollableHeight && e.Delta < 0) ||
                    (childScrollViewer.VerticalOffset <= 0 && e.Delta > 0))
                {
                    // 如果子 ScrollViewer 已经滚动到底部，手动滚动父 ScrollViewer
                    e.Handled = true;
                    // Delta is negative when scrolling down, so at the child's bottom a Delta of
                    // -120 moves the parent down by 120. Marking the event handled keeps the child
                    // from scrolling too. Content that fits has ScrollableHeight 0 and offset 0,
                    // so every wheel turn goes to the parent.
                    double newOffset = parentScrollViewer.VerticalOffset - e.Delta;
                    parentScrollViewer.ScrollToVerticalOffset(newOffset);
                }
            }
        }

        /// <summary>
        /// 获取父级 ScrollViewer
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private static ScrollViewer GetParentScrollViewer(DependencyObject element)
        {
            // Walks up the visual tree from the element's parent and returns the nearest
            // ScrollViewer ancestor, or null after reaching the root.
            for (var parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is ScrollViewer)
                {
                    return (ScrollViewer)parent;
                }
            }
            return null;
        }

        /// <summary>
        /// 查找子级中的 ScrollViewer
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <returns></returns>
        private static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // Depth-first search that checks each child before its descendants and before later
            // siblings, returning the first match of type T or null if there is none.
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (child is T)
                {
                    return (T)child;
                }
                else
                {
                    var found = FindChild<T>(child);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }




        private void radioButton_Click(object sender, RoutedEventArgs e)
        {
            // An unset IsChecked counts as false and shows the table view; only one of groupBorder
            // and gridScrollViewer is visible at a time.
            bool isGroupChecked = group.IsChecked ?? false;
            if (isGroupChecked)
            {
                groupBorder.Visibility = Visibility.Visible;
                gridScrollViewer.Visibility = Visibility.Collapsed;
            }
            else
            {
                groupBorder.Visibility = Visibility.Collapsed;
                gridScrollViewer.Visibility = Visibility.Visible;
            }
        }


    }
}
