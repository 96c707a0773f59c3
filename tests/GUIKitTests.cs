using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DSS;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIControlLib;
using Tests.Helpers;
using Xunit;
using FolderType = DSS.FileOperationLib.FolderType;
using ResultCode = DSS.ResultCode;

namespace Tests
{
    /// <summary>
    /// 041's main-window kit as a program joins it: UtilDataManager and the engine through
    /// AppCoreModule (the shared FileOperationHost), then the tree, list and property panes and the
    /// event operations that run the menus, on the UI thread, over 017's default settings.
    /// </summary>
    [Collection("FileOperation")]
    public class GUIKitTests : IDisposable
    {
        private readonly FileOperationHost host;
        private readonly string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly bool madeManager = UtilDataManager.GetInstance() == null;

        public GUIKitTests(FileOperationHost host)
        {
            this.host = host;
            Directory.CreateDirectory(this.source);
            // The kit as the module starts it (after the recorders): UtilDataManager on the option
            // profile, and the engine the module's AppCoreModule hands the panes and operations (the
            // host's, which the host made through it and lets go at its end: the editors' tests after
            // these ask AppCoreModule for it too).
            host.Recorders();
            UtilDataManager.CreateInstance(OptionManagement.ModuleType.typeDM);
            Assert.Same(host.Engine, AppCoreModule.GetFileOperation());
        }

        /// <summary>UtilDataManager ends if this test made it.</summary>
        public void Dispose()
        {
            if (this.madeManager)
            {
                UtilDataManager.DestoryInstance();
            }
        }

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in All(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        /// <summary>Each folder under the root of the engine's folder tree, all levels down.</summary>
        private static IEnumerable<FolderReference> Below(FolderReference folder)
        {
            return (folder.SubFolders ?? new List<FolderReference>()).SelectMany(f => new[] { f }.Concat(Below(f)));
        }

        /// <summary>A DSS dictation of that author imported into the folder.</summary>
        private void Import(FolderReference folder, string name, string author)
        {
            string file = FileOperationTests.NewDss(this.source, name, author);
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ImportFile(new List<string> { file }, folder, false, out spec)).ResultCode);
        }

        /// <summary>
        /// The folder tree, initialized. It is not drawn (its updates held): Mono's scroll of a tree waits
        /// for an X event that another thread's message loop may take first (other tests leave such loops).
        /// </summary>
        private static DictationTreeView NewTree()
        {
            DictationTreeView tree = new DictationTreeView();
            tree.Tree.BeginUpdate();
            tree.Initialize();
            return tree;
        }

        /// <summary>
        /// The folder tree and the contents list as the main window has them. Called on the UI thread.
        /// </summary>
        private static ContentsListPane ListPane(out DictationTreeView tree)
        {
            tree = NewTree();
            return new ContentsListPane();
        }

        /// <summary>
        /// Selects the folder's node of the tree (on the UI thread), its selection handed to the list as
        /// the work area hands it on (a tree not drawn raises no selection of its own), and refreshes
        /// the list (F5: a list made before is read again); gives the list.
        /// </summary>
        private static DSSDataGridView Show(DictationTreeView tree, ContentsListPane pane, FolderReference folder)
        {
            TreeNode node = All(tree.Tree.Nodes).Cast<DSSTreeNode>().Single(n => n.TreeFolder.TargetPath != null && n.TreeFolder.TargetPath.PathIs == folder.TargetPath.PathIs);
            pane.DSSTreeView_AfterSelect(tree.Tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
            Assert.Equal(folder.TargetPath.PathIs, pane.CurrentView.Folder.TargetPath.PathIs);
            pane.DataRefresh();
            return pane.CurrentView;
        }

        /// <summary>This test's files among a folder's (the folders are shared with the other tests), in their order.</summary>
        private static IEnumerable<string> Mine(IEnumerable<string> names, string prefix)
        {
            return names.Where(n => n.StartsWith(prefix)).ToArray();
        }

        private static string[] FileNames(DSSDataGridView view)
        {
            return view.Rows.Cast<DSSDataGridViewRow>().Select(r => r.WorkItem.FileName).ToArray();
        }

        /// <summary>Selects the rows of those files alone, as a click and Ctrl+clicks do.</summary>
        private static void Select(DSSDataGridView view, params string[] names)
        {
            view.ClearSelection();
            foreach (DSSDataGridViewRow row in view.Rows)
            {
                row.Selected = names.Contains(row.WorkItem.FileName);
            }
        }

        [Fact]
        public void TheFolderTreeListsTheFolders()
        {
            List<FolderReference> folders = null;
            Dictionary<string, FolderType> shown = this.host.Invoke(() =>
            {
                this.host.Engine.GetAllFolders(out folders);
                using (DictationTreeView tree = NewTree())
                {
                    return All(tree.Tree.Nodes).Cast<DSSTreeNode>().ToDictionary(n => n.FullPath, n => n.TreeFolder.FolderType);
                }
            });
            // Every folder of the option profile once (the PC root itself is hidden), each under its tray.
            Assert.Equal(Below(folders[0]).Select(f => f.FolderType).OrderBy(t => t), shown.Values.OrderBy(t => t));
            Assert.Equal(FolderType.FolderA, shown[@"Dictation Tray\Download Tray\Folder A"]);
            Assert.Equal(FolderType.DictationEmail, shown[@"Dictation Tray\Outbox\E-mail"]);
            Assert.Equal(FolderType.MyDocument, shown[@"Document Tray\My Documents"]);
        }

        /// <summary>
        /// The folder picker given its folder before its tree is built selects it, also when it lies
        /// below a top-level folder (Folder A, under the Dictation and Download Trays).
        /// </summary>
        [Fact]
        public void TheFolderPickerSelectsItsPresetNestedFolder()
        {
            FolderReference folderA = this.host.Folder(FolderType.FolderA);
            string selected = this.host.Invoke(() =>
            {
                using (var picker = new DSSFolderSelectDialog { SettingType = DSSFolderSelectDialog.CalledSettingType.AutoClassification })
                {
                    picker.SelectedFolderType = DSS.GUIControlLib.OptionDialog.OptionBaseForm.CreateFolderTypePath(null, folderA);
                    picker.ConstructFolderTree(null);
                    return picker.SelectedFolder.TargetPath.PathIs;
                }
            });
            Assert.Equal(folderA.TargetPath.PathIs, selected);
        }

        [Fact]
        public void TheListPaneListsAFoldersDictationsWithTheirColumnsSortsAndFiltersThem()
        {
            FolderReference folder = this.host.Folder(FolderType.FolderE);
            Import(folder, "LIST_B.DSS", "CCC");
            Import(folder, "LIST_C.DSS", "AAA");
            Import(folder, "LIST_A.DSS", "BBB");
            this.host.Invoke(() =>
            {
                DictationTreeView tree;
                ContentsListPane pane = ListPane(out tree);
                DSSDataGridView view = Show(tree, pane, folder);
                Assert.Equal(new[] { "LIST_A.DSS", "LIST_B.DSS", "LIST_C.DSS" }, Mine(FileNames(view), "LIST_").OrderBy(n => n));
                // Each row holds its dictation's values in the columns the folder's list settings show.
                DataGridViewColumn author = view.Columns.Cast<DataGridViewColumn>().Single(c => view.GetColumnType(c) == GeneralDataGridView.ColumnType.Author);
                Assert.True(author.Visible);
                Assert.Equal(new[] { "BBB", "CCC", "AAA" }, view.Rows.Cast<DSSDataGridViewRow>().Where(r => r.WorkItem.FileName.StartsWith("LIST_")).OrderBy(r => r.WorkItem.FileName).Select(r => (string)r.Cells[author.Index].Value));

                // Sorted by author (the View menu's sort).
                pane.Sort(GeneralDataGridView.ColumnType.Author, folder.FolderType);
                Assert.Equal(new[] { "LIST_C.DSS", "LIST_A.DSS", "LIST_B.DSS" }, Mine(FileNames(view), "LIST_"));

                // The author column's filter button lists its values; the one checked is shown alone.
                MethodInfo click = typeof(SelsaTro.SelsaTro).GetMethod("FilterButton_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                FilterPanel panel = view.Controls.OfType<FilterPanel>().Single();
                TreeView values = (TreeView)typeof(FilterPanel).GetField("menuTreeView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                Button ok = (Button)typeof(FilterPanel).GetField("okButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                click.Invoke(view, new object[] { view, new SelsaTro.FilterButtonEvent.FilterButtonMouseClickEventArgs(author.Index, 0, author.HeaderText) });
                Assert.True(panel.Visible);
                Assert.Subset(new HashSet<string>(values.Nodes.Cast<TreeNode>().Select(n => n.Text)), new HashSet<string> { "AAA", "BBB", "CCC" });
                values.Nodes.Cast<TreeNode>().Single(n => n.Text == "BBB").Checked = true;
                ok.PerformClick();
                try
                {
                    Assert.Equal(new[] { "LIST_A.DSS" }, FileNames(view));
                }
                finally
                {
                    // The filter is the list settings' (all lists of the kind): none checked takes it off.
                    click.Invoke(view, new object[] { view, new SelsaTro.FilterButtonEvent.FilterButtonMouseClickEventArgs(author.Index, 0, author.HeaderText) });
                    foreach (TreeNode node in values.Nodes)
                    {
                        node.Checked = false;
                    }
                    ok.PerformClick();
                }
                Assert.Equal(3, Mine(FileNames(view), "LIST_").Count());
                pane.Dispose();
                tree.Dispose();
                return 0;
            });
        }

        [Fact]
        public void EditCopiesMovesAndDeletesTheSelectedDictations()
        {
            FolderReference from = this.host.Folder(FolderType.FolderF);
            FolderReference to = this.host.Folder(FolderType.FolderG);
            Import(from, "EDIT1.DSS", "AUTH1");
            Import(from, "EDIT2.DSS", "AUTH1");
            DictationTreeView tree = null;
            ContentsListPane pane = null;
            EditEventOperation edit = this.host.Invoke(() =>
            {
                pane = ListPane(out tree);
                return new EditEventOperation { ContentList = pane };
            });

            // Copy, then paste in the other folder's list.
            this.host.Invoke(() =>
            {
                Select(Show(tree, pane, from), "EDIT1.DSS");
                edit.Copy();
                Show(tree, pane, to);
                return 0;
            });
            // The clipboard is read back through the X server's selection, which may take a moment.
            bool offered = false;
            for (int i = 0; i < 50 && !offered; i++)
            {
                offered = this.host.Invoke(() => edit.PasteCheck());
                System.Threading.Thread.Sleep(offered ? 0 : 100);
            }
            Assert.True(offered);
            this.host.Run((out CommandSpecification spec) => { spec = null; edit.Paste(); return ResultCode.SUCCESS; }, AsyncCommand.PasteFile);
            Assert.Equal(new[] { "EDIT1.DSS" }, Mine(this.host.Dictations(to).Select(d => d.FileName), "EDIT"));
            Assert.Equal(new[] { "EDIT1.DSS", "EDIT2.DSS" }, Mine(this.host.Dictations(from).Select(d => d.FileName), "EDIT").OrderBy(n => n));

            // Cut, then paste: moved.
            this.host.Invoke(() =>
            {
                Select(Show(tree, pane, from), "EDIT2.DSS");
                edit.Cut();
                Show(tree, pane, to);
                return 0;
            });
            this.host.Run((out CommandSpecification spec) => { spec = null; edit.Paste(); return ResultCode.SUCCESS; }, AsyncCommand.PasteFile);
            Assert.Equal(new[] { "EDIT1.DSS", "EDIT2.DSS" }, Mine(this.host.Dictations(to).Select(d => d.FileName), "EDIT").OrderBy(n => n));
            Assert.Equal(new[] { "EDIT1.DSS" }, Mine(this.host.Dictations(from).Select(d => d.FileName), "EDIT"));

            // Delete: into the recycle box.
            this.host.Invoke(() =>
            {
                Select(Show(tree, pane, to), "EDIT2.DSS");
                Assert.True(edit.DeleteCheck());
                return 0;
            });
            this.host.Run((out CommandSpecification spec) => { spec = null; edit.Delete(); return ResultCode.SUCCESS; }, AsyncCommand.DeleteDictation);
            Assert.Equal(new[] { "EDIT1.DSS" }, Mine(this.host.Dictations(to).Select(d => d.FileName), "EDIT"));
            Assert.Contains(this.host.Dictations(this.host.Folder(FolderType.RecycleBox)), d => d.FileName == "EDIT2.DSS");
            this.host.Invoke(() =>
            {
                edit.Dispose();
                pane.Dispose();
                tree.Dispose();
                return 0;
            });
        }

        /// <summary>A list pane that shows no list enables none of the selection's commands.</summary>
        [Fact]
        public void AListPaneWithNoListEnablesNoCommand()
        {
            this.host.Invoke(() =>
            {
                using (ListPaneBase pane = new ListPaneBase())
                {
                    Assert.False(pane.AddToRecognitionQueueCheck());
                    Assert.False(pane.ExportDictationCheck());
                    Assert.False(pane.OpenDocumentCheck());
                    Assert.False(pane.ChangeStatusCheck());
                    Assert.False(pane.IntroScanCheck());
                }
                return 0;
            });
        }

        /// <summary>
        /// A dictation selected alone (in the recycle box, where it may not be exported) is no selected
        /// document: neither Export nor Open Document (it has no document) is offered, Open Document once
        /// it is associated with a document.
        /// </summary>
        [Fact]
        public void ADictationSelectedAloneIsNoSelectedDocument()
        {
            FolderReference folder = this.host.Folder(FolderType.RecycleBox);
            Import(folder, "NODOC1.DSS", "AUTH1");
            this.host.Invoke(() =>
            {
                DictationTreeView tree;
                ContentsListPane pane = ListPane(out tree);
                Select(Show(tree, pane, folder), "NODOC1.DSS");
                Assert.Equal(1, pane.SelectedDictationsCount);
                Assert.Equal(0, pane.SelectedDocumentsCount);
                Assert.False(pane.ExportDictationCheck());
                Assert.False(pane.OpenDocumentCheck());
                // The link to its document that an association gives it.
                ((DSS.DictationLib.WorkItemProperties)pane.SelectedDictations[0]).LinkFilePath = Path.Combine(this.source, "NODOC1.rtf");
                Assert.True(pane.OpenDocumentCheck());
                pane.Dispose();
                tree.Dispose();
                return 0;
            });
        }

        /// <summary>
        /// A document selected alone in My Documents, the pane given the player as the window gives it, is
        /// no selected dictation: no correction is offered for it, and it may be encrypted.
        /// </summary>
        [Fact]
        public void ADocumentSelectedAloneIsNoSelectedDictation()
        {
            FolderReference folder = this.host.Folder(FolderType.MyDocument);
            this.host.Invoke(() =>
            {
                DictationTreeView tree;
                ContentsListPane pane = ListPane(out tree);
                using (PlayButtonEventOperation play = new PlayButtonEventOperation())
                {
                    pane.PlayButtonEventOperation = play;
                    DocumentListView view = (DocumentListView)Show(tree, pane, folder);
                    // The row the list adds for a document the folder holds.
                    view.AddItem(new DocumentReference(new DSS.DictationLib.WorkItemProperties { FileName = "NODICT1.RTF" }));
                    Select(view, "NODICT1.RTF");
                    Assert.Equal(0, pane.SelectedDictationsCount);
                    Assert.Equal(1, pane.SelectedDocumentsCount);
                    Assert.False(pane.StartTextCorrectionWindowCheck(false));
                    Assert.False(pane.AssociateWithDocumentCheck());
                    Assert.False(pane.RemoveAssociationWithDocumentCheck());
                    Assert.False(pane.AddToRecognitionQueueCheck());
                    Assert.True(pane.EncryptCheck());
                    Assert.False(pane.DecryptCheck());
                }
                pane.Dispose();
                tree.Dispose();
                return 0;
            });
        }

        [Fact]
        public void ThePropertyPaneShowsADictationsPropertiesAndSavesAnEdit()
        {
            FolderReference folder = this.host.Folder(FolderType.FolderC);
            Import(folder, "PROP1.DSS", "AUTH1");
            DictationReference dictation = this.host.Dictations(folder).Single(d => d.FileName == "PROP1.DSS");
            this.host.Invoke(() =>
            {
                // The property pane shows the dictation selected in the list, in its page for the folder.
                using (PropertyPane pane = new PropertyPane())
                {
                    pane.SetItemProperty(folder, dictation, null, null, null);
                    PropertyGrid grid = pane.Controls.Find("_prgdProperty", true).OfType<PropertyGrid>().Single();
                    object page = grid.SelectedObject;
                    Assert.IsAssignableFrom<DictationFilePropertyPage>(page);
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(page);
                    Assert.Equal("PROP1.DSS", properties["FileName"].GetValue(page));
                    Assert.Equal("AUTH1", properties["Author"].GetValue(page));
                    Assert.False(properties["WorkType"].IsReadOnly);
                    // An edit in the grid is saved by the file operation.
                    properties["WorkType"].SetValue(page, "MEMO");
                }
                return 0;
            });
            DictationReference saved = this.host.Dictations(folder).Single(d => d.FileName == "PROP1.DSS");
            Assert.Equal("MEMO", saved.WorkTypeID);
            Assert.Equal("MEMO", XDocument.Load(saved.FilePath + ".xml").Root.Element("WorkTypeID").Value);
        }

        /// <summary>
        /// A subfolder's folder page given a new path stores it in the option profile; the other
        /// custom folders keep theirs.
        /// </summary>
        [Fact]
        public void ASubfolderPageStoresItsNewPath()
        {
            FolderReference folderD = this.host.Folder(FolderType.FolderD);
            CommandSpecification spec = null;
            foreach (string name in new[] { "Court", "Memos" })
            {
                Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.NewFolder(folderD, name, "", out spec)));
            }
            // A folder's path as the profile holds it (in its alias form).
            Func<string, string> stored = name =>
            {
                System.Collections.ArrayList list;
                this.host.Options.GetCfgFdCustomFolderList(out list);
                return list.Cast<OptionManagement.CfgFdFolder>().Single(f => f.strName == name).strPath;
            };
            string memos = stored("Memos"), moved = Path.Combine(this.source, "Court"), court, movedAlias;
            this.host.Options.Alias2Dir(stored("Court"), out court);
            this.host.Options.Dir2Alias(moved, out movedAlias);
            // The page shows the subfolder's path as the profile holds it, and a new one is typed.
            this.host.Invoke(() =>
            {
                var page = new DSS.GUIControlLib.Property.DownloadSubFolderPropertyPageForDictation();
                page.Path = court;
                page.dummyPath = moved;
                page.SetCfgFdFolderForPath();
                return 0;
            });
            Assert.Equal(movedAlias, stored("Court"));
            Assert.Equal(memos, stored("Memos"));
        }

        /// <summary>
        /// The direct recording window's button commands, loaded again as a settings reload does:
        /// the table is built anew from the assignments.
        /// </summary>
        [Fact]
        public void TheDirectRecordingButtonCommandsLoadAgain()
        {
            var assignments = new System.Collections.ArrayList
            {
                new OptionManagement.CfgDvButtonAssign { uiId = 5, uiCtrl = 1, uiCommand = 7 },
                new OptionManagement.CfgDvButtonAssign { uiId = 6, uiCommand = 8 },
            };
            var commands = new DirectrecButtonCommand();
            commands.SetButtonArrayList(assignments);
            commands.SetButtonArrayList(assignments);
            Assert.Equal(7u, commands.GetDrCommand(0x00020005));
            Assert.Equal(8u, commands.GetDrCommand(6));
        }

        /// <summary>
        /// A reserve-taken history row names a job waiting for its upload as waiting and any other
        /// state as not waiting, in the order before -> after (in a language whose text has both).
        /// </summary>
        [Fact]
        public void AReserveTakenHistoryRowNamesTheWaitingStateAsWaiting()
        {
            string loc = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "i18n", "ENU", "historytest.loc");
            File.WriteAllText(loc, "1236\t{0} -> {1}\n1090\tWaiting\n1129\tNot waiting\n");
            try
            {
                DSS.GUIResourceLib.Glossary.Initialize("historytest", "ENU");
                MethodInfo status = typeof(PropertyPane).GetMethod("GetJobHistoryStatus", BindingFlags.NonPublic | BindingFlags.Instance);
                string text = this.host.Invoke(() =>
                {
                    using (PropertyPane pane = new PropertyPane())
                    {
                        return (string)status.Invoke(pane, new object[] { EditJobHistory.JobKind.UtsWP_Get, EditJobHistory.HistoryKind.Unknown,
                            DSS.DssFormat.DssPriorityStatus.WAIT_FOR_UPLOAD, DSS.DssFormat.DssPriorityStatus.Normal, null });
                    }
                });
                Assert.Equal("Waiting -> Not waiting", text);
            }
            finally
            {
                DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
                File.Delete(loc);
            }
        }

        /// <summary>
        /// The update confirmation puts the profile's language in the downloaded description before
        /// the description is shown.
        /// </summary>
        [Fact]
        public void TheUpdateConfirmationGivesTheDescriptionTheProfilesLanguage()
        {
            string description = Path.Combine(this.source, "description.xml");
            File.WriteAllText(description, "<minoza-rss-top><def_code>JPN</def_code></minoza-rss-top>");
            bool updated = this.host.Invoke(() =>
            {
                using (UpdateServiceConfirmedDialog dialog = new UpdateServiceConfirmedDialog())
                {
                    dialog.DescriptionFilePath = description;
                    return dialog.UpdateLanguage();
                }
            });
            Assert.True(updated);
            Assert.Equal(UtilDataManager.GetInstance().CfgGeneral.strLanguageSelectionLanguage, XDocument.Load(description).Root.Element("def_code").Value);
        }
    }
}
