namespace CsvEditor
{
	partial class Form1
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Form1 ) );
			this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.切り取りToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.コピーToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.貼り付けToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.挿入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.コピーしたセルの挿入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.名前をつけて保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.全て保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.全て閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.元に戻すToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.やり直しToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.切り取りToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.削除ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.全て選択ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.挿入IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.セルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.行RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.列CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.検索ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.検索ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.次を検索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.前を検索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.置換ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.昇順に並び替えToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.降順に並び替えToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ウィンドウWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ウィンドウ枠の固定FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.次のタブToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.前のタブToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.バージョン情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.切り取りToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.コピーToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.貼り付けToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripUndo = new System.Windows.Forms.ToolStripButton();
			this.toolStripRedo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.保存ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.閉じるToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuStrip2.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.contextMenuStrip3.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip2
			// 
			this.contextMenuStrip2.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.切り取りToolStripMenuItem2,
			this.コピーToolStripMenuItem2,
			this.貼り付けToolStripMenuItem2,
			this.toolStripMenuItem4,
			this.挿入ToolStripMenuItem,
			this.コピーしたセルの挿入ToolStripMenuItem,
			this.削除ToolStripMenuItem} );
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			this.contextMenuStrip2.Size = new System.Drawing.Size( 170, 142 );
			// 
			// 切り取りToolStripMenuItem2
			// 
			this.切り取りToolStripMenuItem2.Image = global::CsvEditor.Properties.Resources.CutHS;
			this.切り取りToolStripMenuItem2.Name = "切り取りToolStripMenuItem2";
			this.切り取りToolStripMenuItem2.Size = new System.Drawing.Size( 169, 22 );
			this.切り取りToolStripMenuItem2.Text = "切り取り";
			this.切り取りToolStripMenuItem2.Click += new System.EventHandler( this.CutToolStripMenuItem_Click );
			// 
			// コピーToolStripMenuItem2
			// 
			this.コピーToolStripMenuItem2.Image = global::CsvEditor.Properties.Resources.CopyHS;
			this.コピーToolStripMenuItem2.Name = "コピーToolStripMenuItem2";
			this.コピーToolStripMenuItem2.Size = new System.Drawing.Size( 169, 22 );
			this.コピーToolStripMenuItem2.Text = "コピー";
			this.コピーToolStripMenuItem2.Click += new System.EventHandler( this.CopyToolStripMenuItem_Click );
			// 
			// 貼り付けToolStripMenuItem2
			// 
			this.貼り付けToolStripMenuItem2.Image = global::CsvEditor.Properties.Resources.PasteHS;
			this.貼り付けToolStripMenuItem2.Name = "貼り付けToolStripMenuItem2";
			this.貼り付けToolStripMenuItem2.Size = new System.Drawing.Size( 169, 22 );
			this.貼り付けToolStripMenuItem2.Text = "貼り付け";
			this.貼り付けToolStripMenuItem2.Click += new System.EventHandler( this.PasteToolStripMenuItem_Click );
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size( 166, 6 );
			// 
			// 挿入ToolStripMenuItem
			// 
			this.挿入ToolStripMenuItem.Name = "挿入ToolStripMenuItem";
			this.挿入ToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.挿入ToolStripMenuItem.Text = "挿入";
			this.挿入ToolStripMenuItem.Click += new System.EventHandler( this.InsertToolStripMenuItem_Click );
			// 
			// コピーしたセルの挿入ToolStripMenuItem
			// 
			this.コピーしたセルの挿入ToolStripMenuItem.Name = "コピーしたセルの挿入ToolStripMenuItem";
			this.コピーしたセルの挿入ToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.コピーしたセルの挿入ToolStripMenuItem.Text = "コピーしたセルの挿入";
			this.コピーしたセルの挿入ToolStripMenuItem.Click += new System.EventHandler( this.コピーしたセルの挿入ToolStripMenuItem_Click );
			// 
			// 削除ToolStripMenuItem
			// 
			this.削除ToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.DeleteHS;
			this.削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
			this.削除ToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.削除ToolStripMenuItem.Text = "削除";
			this.削除ToolStripMenuItem.Click += new System.EventHandler( this.DeleteToolStripMenuItem_Click );
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.ファイルToolStripMenuItem,
			this.編集ToolStripMenuItem,
			this.挿入IToolStripMenuItem,
			this.検索ToolStripMenuItem1,
			this.toolStripMenuItem8,
			this.ウィンドウWToolStripMenuItem,
			this.ヘルプToolStripMenuItem} );
			this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size( 678, 24 );
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルToolStripMenuItem
			// 
			this.ファイルToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.新規作成ToolStripMenuItem,
			this.開くToolStripMenuItem,
			this.保存ToolStripMenuItem,
			this.名前をつけて保存ToolStripMenuItem,
			this.全て保存ToolStripMenuItem,
			this.toolStripMenuItem5,
			this.閉じるToolStripMenuItem,
			this.全て閉じるToolStripMenuItem,
			this.toolStripMenuItem1,
			this.終了ToolStripMenuItem} );
			this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
			this.ファイルToolStripMenuItem.Size = new System.Drawing.Size( 66, 20 );
			this.ファイルToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// 新規作成ToolStripMenuItem
			// 
			this.新規作成ToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.NewDocumentHS;
			this.新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
			this.新規作成ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+N";
			this.新規作成ToolStripMenuItem.Size = new System.Drawing.Size( 179, 22 );
			this.新規作成ToolStripMenuItem.Text = "新規作成(&N)";
			this.新規作成ToolStripMenuItem.Click += new System.EventHandler( this.NewToolStripMenuItem_Click );
			// 
			// 開くToolStripMenuItem
			// 
			this.開くToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.openHS;
			this.開くToolStripMenuItem.Name = "開くToolStripMenuItem";
			this.開くToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+O";
			this.開くToolStripMenuItem.Size = new System.Drawing.Size( 179, 22 );
			this.開くToolStripMenuItem.Text = "開く(&O)";
			this.開くToolStripMenuItem.Click += new System.EventHandler( this.OpenToolStripMenuItem_Click );
			// 
			// 保存ToolStripMenuItem
			// 
			this.保存ToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.saveHS;
			this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
			this.保存ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+S";
			this.保存ToolStripMenuItem.Size = new System.Drawing.Size( 179, 22 );
			this.保存ToolStripMenuItem.Text = "上書き保存(&S)";
			this.保存ToolStripMenuItem.Click += new System.EventHandler( this.SaveToolStripMenuItem_Click );
			// 
			// 名前をつけて保存ToolStripMenuItem
			// 
			this.名前をつけて保存ToolStripMenuItem.Name = "名前をつけて保存ToolStripMenuItem";
			this.名前をつけて保存ToolStripMenuItem.Size = new System.Drawing.Size( 179, 22 );
			this.名前をつけて保存ToolStripMenuItem.Text = "名前をつけて保存(&A)";
			this.名前をつけて保存ToolStripMenuItem.Click += new System.EventHandler( this.SaveAsToolStripMenuItem_Click );
			// 
			// 全て保存ToolStripMenuItem
			// 
			this.全て保存ToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.SaveAllHS;
			this.全て保存ToolStripMenuItem.Name = "全て保存ToolStripMenuItem";
			this.全て保存ToolStripMenuItem.Size = new System.Drawing.Size( 179, 22 );
			this.全て保存ToolStripMenuItem.Text = "全て保存(&L)";
			this.全て保存ToolStripMenuItem.Click += new System.EventHandler( this.全て保存ToolStripMenuItem_Click );
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size( 176, 6 );
			// 
			// 閉じるToolStripMenuItem
			// 
			this.閉じるToolStripMenuItem.Name = "閉じるToolStripMenuItem";
			this.閉じるToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+W";
			this.閉じるToolStripMenuItem.Size = new System.Drawing.Size( 179, 22 );
			this.閉じるToolStripMenuItem.Text = "閉じる(&C)";
			this.閉じるToolStripMenuItem.Click += new System.EventHandler( this.CloseToolStripMenuItem_Click );
			// 
			// 全て閉じるToolStripMenuItem
			// 
			this.全て閉じるToolStripMenuItem.Name = "全て閉じるToolStripMenuItem";
			this.全て閉じるToolStripMenuItem.Size = new System.Drawing.Size( 179, 22 );
			this.全て閉じるToolStripMenuItem.Text = "全て閉じる(&V)";
			this.全て閉じるToolStripMenuItem.Click += new System.EventHandler( this.全て閉じるToolStripMenuItem_Click );
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size( 176, 6 );
			// 
			// 終了ToolStripMenuItem
			// 
			this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
			this.終了ToolStripMenuItem.Size = new System.Drawing.Size( 179, 22 );
			this.終了ToolStripMenuItem.Text = "終了(&X)";
			this.終了ToolStripMenuItem.Click += new System.EventHandler( this.ExitToolStripMenuItem_Click );
			// 
			// 編集ToolStripMenuItem
			// 
			this.編集ToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.元に戻すToolStripMenuItem,
			this.やり直しToolStripMenuItem,
			this.toolStripMenuItem2,
			this.切り取りToolStripMenuItem,
			this.コピーToolStripMenuItem,
			this.貼り付けToolStripMenuItem,
			this.削除ToolStripMenuItem1,
			this.toolStripMenuItem3,
			this.全て選択ToolStripMenuItem,
			this.toolStripMenuItem6,
			this.設定ToolStripMenuItem} );
			this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
			this.編集ToolStripMenuItem.Size = new System.Drawing.Size( 56, 20 );
			this.編集ToolStripMenuItem.Text = "編集(&E)";
			// 
			// 元に戻すToolStripMenuItem
			// 
			this.元に戻すToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.NavBack;
			this.元に戻すToolStripMenuItem.Name = "元に戻すToolStripMenuItem";
			this.元に戻すToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
			this.元に戻すToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.元に戻すToolStripMenuItem.Text = "元に戻す(&U)";
			this.元に戻すToolStripMenuItem.Click += new System.EventHandler( this.UndoToolStripMenuItem_Click );
			// 
			// やり直しToolStripMenuItem
			// 
			this.やり直しToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.NavForward;
			this.やり直しToolStripMenuItem.Name = "やり直しToolStripMenuItem";
			this.やり直しToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Y";
			this.やり直しToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.やり直しToolStripMenuItem.Text = "やり直し(&R)";
			this.やり直しToolStripMenuItem.Click += new System.EventHandler( this.RedoToolStripMenuItem_Click );
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size( 166, 6 );
			// 
			// 切り取りToolStripMenuItem
			// 
			this.切り取りToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.CutHS;
			this.切り取りToolStripMenuItem.Name = "切り取りToolStripMenuItem";
			this.切り取りToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+X";
			this.切り取りToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.切り取りToolStripMenuItem.Text = "切り取り(&T)";
			this.切り取りToolStripMenuItem.Click += new System.EventHandler( this.CutToolStripMenuItem_Click );
			// 
			// コピーToolStripMenuItem
			// 
			this.コピーToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.CopyHS;
			this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
			this.コピーToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
			this.コピーToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.コピーToolStripMenuItem.Text = "コピー(&C)";
			this.コピーToolStripMenuItem.Click += new System.EventHandler( this.CopyToolStripMenuItem_Click );
			// 
			// 貼り付けToolStripMenuItem
			// 
			this.貼り付けToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.PasteHS;
			this.貼り付けToolStripMenuItem.Name = "貼り付けToolStripMenuItem";
			this.貼り付けToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
			this.貼り付けToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.貼り付けToolStripMenuItem.Text = "貼り付け(&P)";
			this.貼り付けToolStripMenuItem.Click += new System.EventHandler( this.PasteToolStripMenuItem_Click );
			// 
			// 削除ToolStripMenuItem1
			// 
			this.削除ToolStripMenuItem1.Image = global::CsvEditor.Properties.Resources.DeleteHS;
			this.削除ToolStripMenuItem1.Name = "削除ToolStripMenuItem1";
			this.削除ToolStripMenuItem1.ShortcutKeyDisplayString = "Ctrl+-";
			this.削除ToolStripMenuItem1.Size = new System.Drawing.Size( 169, 22 );
			this.削除ToolStripMenuItem1.Text = "削除(&D)";
			this.削除ToolStripMenuItem1.Click += new System.EventHandler( this.削除ToolStripMenuItem1_Click );
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size( 166, 6 );
			// 
			// 全て選択ToolStripMenuItem
			// 
			this.全て選択ToolStripMenuItem.Name = "全て選択ToolStripMenuItem";
			this.全て選択ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
			this.全て選択ToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.全て選択ToolStripMenuItem.Text = "全て選択(&A)";
			this.全て選択ToolStripMenuItem.Click += new System.EventHandler( this.全て選択ToolStripMenuItem_Click );
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size( 166, 6 );
			// 
			// 設定ToolStripMenuItem
			// 
			this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
			this.設定ToolStripMenuItem.Size = new System.Drawing.Size( 169, 22 );
			this.設定ToolStripMenuItem.Text = "出力設定(&O)";
			this.設定ToolStripMenuItem.Click += new System.EventHandler( this.設定ToolStripMenuItem_Click );
			// 
			// 挿入IToolStripMenuItem
			// 
			this.挿入IToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.セルToolStripMenuItem,
			this.行RToolStripMenuItem,
			this.列CToolStripMenuItem} );
			this.挿入IToolStripMenuItem.Name = "挿入IToolStripMenuItem";
			this.挿入IToolStripMenuItem.Size = new System.Drawing.Size( 52, 20 );
			this.挿入IToolStripMenuItem.Text = "挿入(&I)";
			// 
			// セルToolStripMenuItem
			// 
			this.セルToolStripMenuItem.Name = "セルToolStripMenuItem";
			this.セルToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl++";
			this.セルToolStripMenuItem.Size = new System.Drawing.Size( 164, 22 );
			this.セルToolStripMenuItem.Text = "セル(&E)";
			this.セルToolStripMenuItem.Click += new System.EventHandler( this.セルToolStripMenuItem_Click );
			// 
			// 行RToolStripMenuItem
			// 
			this.行RToolStripMenuItem.Name = "行RToolStripMenuItem";
			this.行RToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+I";
			this.行RToolStripMenuItem.Size = new System.Drawing.Size( 164, 22 );
			this.行RToolStripMenuItem.Text = "行を挿入(&R)";
			this.行RToolStripMenuItem.Click += new System.EventHandler( this.行RToolStripMenuItem_Click );
			// 
			// 列CToolStripMenuItem
			// 
			this.列CToolStripMenuItem.Name = "列CToolStripMenuItem";
			this.列CToolStripMenuItem.Size = new System.Drawing.Size( 164, 22 );
			this.列CToolStripMenuItem.Text = "列を挿入(&C)";
			this.列CToolStripMenuItem.Click += new System.EventHandler( this.列CToolStripMenuItem_Click );
			// 
			// 検索ToolStripMenuItem1
			// 
			this.検索ToolStripMenuItem1.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.検索ToolStripMenuItem2,
			this.次を検索ToolStripMenuItem,
			this.前を検索ToolStripMenuItem,
			this.toolStripMenuItem7,
			this.置換ToolStripMenuItem} );
			this.検索ToolStripMenuItem1.Name = "検索ToolStripMenuItem1";
			this.検索ToolStripMenuItem1.Size = new System.Drawing.Size( 56, 20 );
			this.検索ToolStripMenuItem1.Text = "検索(&S)";
			// 
			// 検索ToolStripMenuItem2
			// 
			this.検索ToolStripMenuItem2.Image = global::CsvEditor.Properties.Resources.ZoomHS;
			this.検索ToolStripMenuItem2.Name = "検索ToolStripMenuItem2";
			this.検索ToolStripMenuItem2.ShortcutKeyDisplayString = "Ctrl+F";
			this.検索ToolStripMenuItem2.Size = new System.Drawing.Size( 178, 22 );
			this.検索ToolStripMenuItem2.Text = "検索(&F)";
			this.検索ToolStripMenuItem2.Click += new System.EventHandler( this.SearchToolStripMenuItem2_Click );
			// 
			// 次を検索ToolStripMenuItem
			// 
			this.次を検索ToolStripMenuItem.Name = "次を検索ToolStripMenuItem";
			this.次を検索ToolStripMenuItem.ShortcutKeyDisplayString = "F3";
			this.次を検索ToolStripMenuItem.Size = new System.Drawing.Size( 178, 22 );
			this.次を検索ToolStripMenuItem.Text = "次を検索(&N)";
			this.次を検索ToolStripMenuItem.Click += new System.EventHandler( this.次を検索ToolStripMenuItem_Click );
			// 
			// 前を検索ToolStripMenuItem
			// 
			this.前を検索ToolStripMenuItem.Name = "前を検索ToolStripMenuItem";
			this.前を検索ToolStripMenuItem.ShortcutKeyDisplayString = "Shift+F3";
			this.前を検索ToolStripMenuItem.Size = new System.Drawing.Size( 178, 22 );
			this.前を検索ToolStripMenuItem.Text = "前を検索(&P)";
			this.前を検索ToolStripMenuItem.Click += new System.EventHandler( this.前を検索ToolStripMenuItem_Click );
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size( 175, 6 );
			// 
			// 置換ToolStripMenuItem
			// 
			this.置換ToolStripMenuItem.Name = "置換ToolStripMenuItem";
			this.置換ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+H";
			this.置換ToolStripMenuItem.Size = new System.Drawing.Size( 178, 22 );
			this.置換ToolStripMenuItem.Text = "置換(&R)";
			this.置換ToolStripMenuItem.Click += new System.EventHandler( this.ReplaceToolStripMenuItem_Click );
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.昇順に並び替えToolStripMenuItem,
			this.降順に並び替えToolStripMenuItem} );
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size( 45, 20 );
			this.toolStripMenuItem8.Text = "データ";
			// 
			// 昇順に並び替えToolStripMenuItem
			// 
			this.昇順に並び替えToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.SortHS;
			this.昇順に並び替えToolStripMenuItem.Name = "昇順に並び替えToolStripMenuItem";
			this.昇順に並び替えToolStripMenuItem.Size = new System.Drawing.Size( 146, 22 );
			this.昇順に並び替えToolStripMenuItem.Text = "昇順に並び替え";
			this.昇順に並び替えToolStripMenuItem.Click += new System.EventHandler( this.昇順に並び替えToolStripMenuItem_Click );
			// 
			// 降順に並び替えToolStripMenuItem
			// 
			this.降順に並び替えToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.SortInvHS;
			this.降順に並び替えToolStripMenuItem.Name = "降順に並び替えToolStripMenuItem";
			this.降順に並び替えToolStripMenuItem.Size = new System.Drawing.Size( 146, 22 );
			this.降順に並び替えToolStripMenuItem.Text = "降順に並び替え";
			this.降順に並び替えToolStripMenuItem.Click += new System.EventHandler( this.降順に並び替えToolStripMenuItem_Click );
			// 
			// ウィンドウWToolStripMenuItem
			// 
			this.ウィンドウWToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.ウィンドウ枠の固定FToolStripMenuItem,
			this.次のタブToolStripMenuItem,
			this.前のタブToolStripMenuItem} );
			this.ウィンドウWToolStripMenuItem.Name = "ウィンドウWToolStripMenuItem";
			this.ウィンドウWToolStripMenuItem.Size = new System.Drawing.Size( 77, 20 );
			this.ウィンドウWToolStripMenuItem.Text = "ウィンドウ(&W)";
			// 
			// ウィンドウ枠の固定FToolStripMenuItem
			// 
			this.ウィンドウ枠の固定FToolStripMenuItem.Name = "ウィンドウ枠の固定FToolStripMenuItem";
			this.ウィンドウ枠の固定FToolStripMenuItem.Size = new System.Drawing.Size( 208, 22 );
			this.ウィンドウ枠の固定FToolStripMenuItem.Text = "ウィンドウ枠の固定(&F)";
			this.ウィンドウ枠の固定FToolStripMenuItem.Click += new System.EventHandler( this.ウィンドウ枠の固定FToolStripMenuItem_Click );
			// 
			// 次のタブToolStripMenuItem
			// 
			this.次のタブToolStripMenuItem.Name = "次のタブToolStripMenuItem";
			this.次のタブToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+PageDown";
			this.次のタブToolStripMenuItem.Size = new System.Drawing.Size( 208, 22 );
			this.次のタブToolStripMenuItem.Text = "次のタブ(&N)";
			this.次のタブToolStripMenuItem.Click += new System.EventHandler( this.NextTabToolStripMenuItem_Click );
			// 
			// 前のタブToolStripMenuItem
			// 
			this.前のタブToolStripMenuItem.Name = "前のタブToolStripMenuItem";
			this.前のタブToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+PageUp";
			this.前のタブToolStripMenuItem.Size = new System.Drawing.Size( 208, 22 );
			this.前のタブToolStripMenuItem.Text = "前のタブ(&P)";
			this.前のタブToolStripMenuItem.Click += new System.EventHandler( this.PrevTabToolStripMenuItem_Click );
			// 
			// ヘルプToolStripMenuItem
			// 
			this.ヘルプToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.バージョン情報ToolStripMenuItem} );
			this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
			this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size( 62, 20 );
			this.ヘルプToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// バージョン情報ToolStripMenuItem
			// 
			this.バージョン情報ToolStripMenuItem.Image = global::CsvEditor.Properties.Resources.Help;
			this.バージョン情報ToolStripMenuItem.Name = "バージョン情報ToolStripMenuItem";
			this.バージョン情報ToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
			this.バージョン情報ToolStripMenuItem.Text = "バージョン情報(&A)";
			this.バージョン情報ToolStripMenuItem.Click += new System.EventHandler( this.バージョン情報ToolStripMenuItem_Click );
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.切り取りToolStripMenuItem1,
			this.コピーToolStripMenuItem1,
			this.貼り付けToolStripMenuItem1} );
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size( 113, 70 );
			// 
			// 切り取りToolStripMenuItem1
			// 
			this.切り取りToolStripMenuItem1.Image = global::CsvEditor.Properties.Resources.CutHS;
			this.切り取りToolStripMenuItem1.Name = "切り取りToolStripMenuItem1";
			this.切り取りToolStripMenuItem1.Size = new System.Drawing.Size( 112, 22 );
			this.切り取りToolStripMenuItem1.Text = "切り取り";
			this.切り取りToolStripMenuItem1.Click += new System.EventHandler( this.CutToolStripMenuItem_Click );
			// 
			// コピーToolStripMenuItem1
			// 
			this.コピーToolStripMenuItem1.Image = global::CsvEditor.Properties.Resources.CopyHS;
			this.コピーToolStripMenuItem1.Name = "コピーToolStripMenuItem1";
			this.コピーToolStripMenuItem1.Size = new System.Drawing.Size( 112, 22 );
			this.コピーToolStripMenuItem1.Text = "コピー";
			this.コピーToolStripMenuItem1.Click += new System.EventHandler( this.CopyToolStripMenuItem_Click );
			// 
			// 貼り付けToolStripMenuItem1
			// 
			this.貼り付けToolStripMenuItem1.Image = global::CsvEditor.Properties.Resources.PasteHS;
			this.貼り付けToolStripMenuItem1.Name = "貼り付けToolStripMenuItem1";
			this.貼り付けToolStripMenuItem1.Size = new System.Drawing.Size( 112, 22 );
			this.貼り付けToolStripMenuItem1.Text = "貼り付け";
			this.貼り付けToolStripMenuItem1.Click += new System.EventHandler( this.PasteToolStripMenuItem_Click );
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton1,
			this.toolStripButton2,
			this.toolStripButton3,
			this.toolStripSeparator1,
			this.toolStripButton4,
			this.toolStripButton5,
			this.toolStripButton6,
			this.toolStripSeparator2,
			this.toolStripUndo,
			this.toolStripRedo,
			this.toolStripSeparator3,
			this.toolStripButton7,
			this.toolStripSeparator5,
			this.toolStripButton8,
			this.toolStripButton10,
			this.toolStripSeparator4,
			this.toolStripButton9} );
			this.toolStrip1.Location = new System.Drawing.Point( 0, 24 );
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size( 678, 25 );
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::CsvEditor.Properties.Resources.NewDocumentHS;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton1.Text = "新規作成";
			this.toolStripButton1.Click += new System.EventHandler( this.NewToolStripMenuItem_Click );
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = global::CsvEditor.Properties.Resources.openHS;
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton2.Text = "開く";
			this.toolStripButton2.Click += new System.EventHandler( this.OpenToolStripMenuItem_Click );
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton3.Image = global::CsvEditor.Properties.Resources.saveHS;
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton3.Text = "上書き保存";
			this.toolStripButton3.Click += new System.EventHandler( this.SaveToolStripMenuItem_Click );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton4.Image = global::CsvEditor.Properties.Resources.CutHS;
			this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton4.Text = "切り取り";
			this.toolStripButton4.Click += new System.EventHandler( this.CutToolStripMenuItem_Click );
			// 
			// toolStripButton5
			// 
			this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton5.Image = global::CsvEditor.Properties.Resources.CopyHS;
			this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton5.Text = "コピー";
			this.toolStripButton5.Click += new System.EventHandler( this.CopyToolStripMenuItem_Click );
			// 
			// toolStripButton6
			// 
			this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton6.Image = global::CsvEditor.Properties.Resources.PasteHS;
			this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton6.Name = "toolStripButton6";
			this.toolStripButton6.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton6.Text = "貼り付け";
			this.toolStripButton6.Click += new System.EventHandler( this.PasteToolStripMenuItem_Click );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
			// 
			// toolStripUndo
			// 
			this.toolStripUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripUndo.Image = global::CsvEditor.Properties.Resources.NavBack;
			this.toolStripUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripUndo.Name = "toolStripUndo";
			this.toolStripUndo.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripUndo.Text = "元に戻す";
			this.toolStripUndo.Click += new System.EventHandler( this.UndoToolStripMenuItem_Click );
			// 
			// toolStripRedo
			// 
			this.toolStripRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripRedo.Image = global::CsvEditor.Properties.Resources.NavForward;
			this.toolStripRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripRedo.Name = "toolStripRedo";
			this.toolStripRedo.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripRedo.Text = "やり直し";
			this.toolStripRedo.Click += new System.EventHandler( this.RedoToolStripMenuItem_Click );
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 25 );
			// 
			// toolStripButton7
			// 
			this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton7.Image = global::CsvEditor.Properties.Resources.ZoomHS;
			this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton7.Name = "toolStripButton7";
			this.toolStripButton7.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton7.Text = "検索";
			this.toolStripButton7.Click += new System.EventHandler( this.SearchToolStripMenuItem2_Click );
			// 
			// toolStripButton8
			// 
			this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton8.Image = global::CsvEditor.Properties.Resources.SortHS;
			this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton8.Name = "toolStripButton8";
			this.toolStripButton8.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton8.Text = "昇順に並び替え";
			this.toolStripButton8.Click += new System.EventHandler( this.昇順に並び替えToolStripMenuItem_Click );
			// 
			// toolStripButton10
			// 
			this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton10.Image = global::CsvEditor.Properties.Resources.SortInvHS;
			this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton10.Name = "toolStripButton10";
			this.toolStripButton10.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton10.Text = "降順に並び替え";
			this.toolStripButton10.Click += new System.EventHandler( this.降順に並び替えToolStripMenuItem_Click );
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size( 6, 25 );
			// 
			// toolStripButton9
			// 
			this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton9.Image = global::CsvEditor.Properties.Resources.Help;
			this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton9.Name = "toolStripButton9";
			this.toolStripButton9.Size = new System.Drawing.Size( 23, 22 );
			this.toolStripButton9.Text = "バージョン情報";
			this.toolStripButton9.Click += new System.EventHandler( this.バージョン情報ToolStripMenuItem_Click );
			// 
			// tabControl1
			// 
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point( 0, 74 );
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size( 678, 421 );
			this.tabControl1.TabIndex = 4;
			this.tabControl1.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tabPage_MouseDown );
			this.tabControl1.SelectedIndexChanged += new System.EventHandler( this.tabControl1_SelectedIndexChanged );
			// 
			// contextMenuStrip3
			// 
			this.contextMenuStrip3.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.保存ToolStripMenuItem1,
			this.閉じるToolStripMenuItem1} );
			this.contextMenuStrip3.Name = "contextMenuStrip3";
			this.contextMenuStrip3.Size = new System.Drawing.Size( 128, 48 );
			// 
			// 保存ToolStripMenuItem1
			// 
			this.保存ToolStripMenuItem1.Image = global::CsvEditor.Properties.Resources.saveHS;
			this.保存ToolStripMenuItem1.Name = "保存ToolStripMenuItem1";
			this.保存ToolStripMenuItem1.Size = new System.Drawing.Size( 127, 22 );
			this.保存ToolStripMenuItem1.Text = "上書き保存";
			this.保存ToolStripMenuItem1.Click += new System.EventHandler( this.SaveToolStripMenuItem_Click );
			// 
			// 閉じるToolStripMenuItem1
			// 
			this.閉じるToolStripMenuItem1.Name = "閉じるToolStripMenuItem1";
			this.閉じるToolStripMenuItem1.Size = new System.Drawing.Size( 127, 22 );
			this.閉じるToolStripMenuItem1.Text = "閉じる";
			this.閉じるToolStripMenuItem1.Click += new System.EventHandler( this.CloseToolStripMenuItem_Click );
			// 
			// toolStrip2
			// 
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel1} );
			this.toolStrip2.Location = new System.Drawing.Point( 0, 49 );
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size( 678, 25 );
			this.toolStrip2.TabIndex = 5;
			this.toolStrip2.Text = "toolStrip2";
			this.toolStrip2.SizeChanged += new System.EventHandler( this.toolStrip2_SizeChanged );
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.AutoSize = false;
			this.toolStripLabel1.Margin = new System.Windows.Forms.Padding( 0, 1, 4, 2 );
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size( 57, 22 );
			this.toolStripLabel1.Text = "AAA000 :";
			this.toolStripLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size( 6, 25 );
			// 
			// Form1
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 678, 495 );
			this.Controls.Add( this.tabControl1 );
			this.Controls.Add( this.toolStrip2 );
			this.Controls.Add( this.toolStrip1 );
			this.Controls.Add( this.menuStrip1 );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = TITLE;
			this.Shown += new System.EventHandler( this.Form1_Shown );
			this.DragDrop += new System.Windows.Forms.DragEventHandler( this.Form1_DragDrop );
			this.DragEnter += new System.Windows.Forms.DragEventHandler( this.Form1_DragEnter );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.Form1_FormClosing );
			this.contextMenuStrip2.ResumeLayout( false );
			this.menuStrip1.ResumeLayout( false );
			this.menuStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout( false );
			this.toolStrip1.ResumeLayout( false );
			this.toolStrip1.PerformLayout();
			this.contextMenuStrip3.ResumeLayout( false );
			this.toolStrip2.ResumeLayout( false );
			this.toolStrip2.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 新規作成ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 開くToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 名前をつけて保存ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 編集ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 元に戻すToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem やり直しToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem 切り取りToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem バージョン情報ToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem 切り取りToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
		private System.Windows.Forms.ToolStripMenuItem 切り取りToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem 挿入ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripUndo;
		private System.Windows.Forms.ToolStripButton toolStripRedo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButton9;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.ToolStripMenuItem 閉じるToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
		private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 閉じるToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 全て選択ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 全て保存ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 全て閉じるToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 検索ToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 検索ToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem 次を検索ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 前を検索ToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem コピーしたセルの挿入ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 挿入IToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 行RToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 列CToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ウィンドウWToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ウィンドウ枠の固定FToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 次のタブToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 前のタブToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem セルToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem 置換ToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem 昇順に並び替えToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 降順に並び替えToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton8;
		private System.Windows.Forms.ToolStripButton toolStripButton10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
	}
}
