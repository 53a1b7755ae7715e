/*
 * Holds per-player records and a small dialog for removing a monitor. A Player is built from an
 * id, a first name and a first-seen time. Aliases, kicks and warnings are then appended through
 * the Add methods, and the Get methods flatten each record list into a string array. Kicks move
 * LastDateTime forward, but warnings do not. DeleteInstance lists subfolders of the startup folder
 * that hold a matching XML file, and on OK it returns the chosen name through its filename field.
 * LanguageCollection is a typed list of Language records.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;

namespace DranoTra
{
	public class Player
	{
		private string _guid;

		private DateTime _firstDateTime;

		private string _banData;

		/// <summary>
		/// The constructor adds the first alias, so index 0 holds the name given at creation.
		/// </summary>
		private readonly AliasCollection aliases = new AliasCollection();

		private readonly BindCollection bindKicks = new BindCollection();

		private readonly BindCollection bindWarnings = new BindCollection();

		private readonly LanguageCollection languageKicks = new LanguageCollection();

		private readonly LanguageCollection languageWarnings = new LanguageCollection();

		/// <summary>
		/// Starts at 1 January 1900, so any kick dated later moves it forward. Warnings never touch
		/// it.
		/// </summary>
		private DateTime _lastDateTime = DateTime.Parse("1/1/1900 00:00:00");

		public string GUID
		{
			get
			{
				return this._guid;
			}
			private set
			{
				this._guid = value;
			}
		}

		public DateTime FirstDateTime
		{
			get
			{
				return this._firstDateTime;
			}
			private set
			{
				this._firstDateTime = value;
			}
		}

		public string BanData
		{
			get
			{
				return this._banData;
			}
			set
			{
				this._banData = value;
			}
		}

		public DateTime LastDateTime
		{
			get
			{
				return this._lastDateTime;
			}
			private set
			{
				this._lastDateTime = value;
			}
		}

		/// <summary>
		/// Reads the name of the alias at index 0, which is the one added by the constructor.
		/// </summary>
		public string name
		{
			get
			{
				return this.aliases.Item(0).name;
			}
		}

		public Player(string guid, string name,DateTime firstDateTime)
		{
			this.GUID = guid;
			this.FirstDateTime =firstDateTime;
			this.AddAlias(new Alias(name));
		}

		public void AddAlias(Alias alias)
		{
			this.aliases.Add(alias);
		}

		/// <summary>
		/// Stores the kick and moves LastDateTime only if this kick is newer. For example, kicks
		/// added at 10:00 and then 09:00 leave it at 10:00.
		/// </summary>
		public void AddLanguageKick(Language language)
		{
			this.languageKicks.Add(language);
			if (language.getDateTime > this.LastDateTime)
			{
				this.LastDateTime = language.getDateTime;
			}
		}

		/// <summary>
		/// Warnings are stored but, unlike kicks, leave LastDateTime unchanged.
		/// </summary>
		public void AddLanguageWarning(Language language)
		{
			this.languageWarnings.Add(language);
		}

		public void AddBindKick(Bind bind)
		{
			this.bindKicks.Add(bind);
			if (bind.getDateTime > this.LastDateTime)
			{
				this.LastDateTime = bind.getDateTime;
			}
		}

		public void AddBindWarning(Bind bind)
		{
			this.bindWarnings.Add(bind);
		}

		/// <summary>
		/// Walks the aliases in stored order and copies each name into a string array. The finally
		/// block disposes the enumerator when it supports IDisposable.
		/// </summary>
		public string[] GetPlayerAliases()
		{
			ArrayList arrayList = new ArrayList();
			IEnumerator enumerator = this.aliases.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Alias alias = (Alias)enumerator.Current;
					arrayList.Add(alias.name);
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
				    ((IDisposable) enumerator).Dispose();
				}
			}
			return (string[])arrayList.ToArray(typeof(string));
		}

		public int AliasCount()
		{
			return this.aliases.Count;
		}

		/// <summary>
		/// Returns three entries per kick, in the order bad word, bad phrase and date text, so two
		/// kicks give six strings. Callers must read the result in threes. The date text uses the
		/// current culture's default format.
		/// </summary>
		public string[] GetPlayerLanguageKicks()
		{
			ArrayList arrayList = new ArrayList();
			IEnumerator enumerator = this.languageKicks.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Language language = (Language)enumerator.Current;
					arrayList.Add(language.getBadWord);
					arrayList.Add(language.getBadPhrase);
					arrayList.Add(language.getDateTime.ToString());
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
				    ((IDisposable) enumerator).Dispose();
				}
			}
			return (string[])arrayList.ToArray(typeof(string));
		}

		public int LanguageKicksCount()
		{
			return this.languageKicks.Count;
		}

		/// <summary>
		/// Uses the same three-entries-per-record layout as GetPlayerLanguageKicks, applied to
		/// warnings.
		/// </summary>
		public string[] GetPlayerLanguageWarnings()
		{
			ArrayList arrayList = new ArrayList();
			IEnumerator enumerator = this.languageWarnings.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Language language = (Language)enumerator.Current;
					arrayList.Add(language.getBadWord);
					arrayList.Add(language.getBadPhrase);
					arrayList.Add(language.getDateTime.ToString());
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
				    ((IDisposable) enumerator).Dispose();
				}
			}
			return (string[])arrayList.ToArray(typeof(string));
		}

		public int LanguageWarningsCount()
		{
			return this.languageWarnings.Count;
		}

		/// <summary>
		/// Returns three entries per bind kick: key, action and date text.
		/// </summary>
		public string[] GetPlayerBindKicks()
		{
			ArrayList arrayList = new ArrayList();
			IEnumerator enumerator = this.bindKicks.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Bind bind = (Bind)enumerator.Current;
					arrayList.Add(bind.getkey);
					arrayList.Add(bind.getaction);
					arrayList.Add(bind.getDateTime.ToString());
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
				    ((IDisposable) enumerator).Dispose();
				}
			}
			return (string[])arrayList.ToArray(typeof(string));
		}

		public int BindKicksCount()
		{
			return this.bindKicks.Count;
		}

		/// <summary>
		/// Uses the same key, action and date layout as GetPlayerBindKicks, applied to bind
		/// warnings.
		/// </summary>
		public string[] GetPlayerBindWarnings()
		{
			ArrayList arrayList = new ArrayList();
			IEnumerator enumerator = this.bindWarnings.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Bind bind = (Bind)enumerator.Current;
					arrayList.Add(bind.getkey);
					arrayList.Add(bind.getaction);
					arrayList.Add(bind.getDateTime.ToString());
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
				    ((IDisposable) enumerator).Dispose();
				}
			}
			return (string[])arrayList.ToArray(typeof(string));
		}

		public int BindWarningsCount()
		{
			return this.bindWarnings.Count;
		}
	}

	/// <summary>
	/// Lets the user choose a monitor to remove. filename stays null unless OK is pressed. Both
	/// buttons carry DialogResult.Cancel, so a caller tells OK from Cancel by checking filename
	/// rather than the dialog result.
	/// </summary>
	public class DeleteInstance : Form
	{
		private Button button1;
		private Button button2;
		private Label label1;
		private ComboBox comboBox1;
		public string filename;
		private int _leftAnchor;

		private int _topAnchor;

		private void InitializeComponent()
		{
			this.button1 = new Button();
			this.button2 = new Button();
			this.label1 = new Label();
			this.comboBox1 = new ComboBox();
			SuspendLayout();
			this.button1.BackColor = SystemColors.ButtonFace;
			this.button1.DialogResult = DialogResult.Cancel;
			this.button1.Location = new Point(145, 57);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "Cancel";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button2.BackColor = SystemColors.ButtonFace;
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(64, 57);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "OK";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.label1.AutoSize = true;
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new Point(7, 6);
			this.label1.Name = "label1";
			this.label1.Size = new Size(213, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Select the server to remove from DranoTra";
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new Point(10, 26);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(256, 21);
			this.comboBox1.TabIndex = 0;
			base.AcceptButton = this.button2;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ButtonFace;
			base.CancelButton = this.button1;
			base.ClientSize = new Size(278, 88);
			base.ControlBox = false;
			base.Controls.Add(this.comboBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.button1);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "DeleteInstance";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Delete Monitor";
			base.Move += new EventHandler(this.DeleteInstance_Move);
			ResumeLayout(false);
			PerformLayout();
		}

		private int leftAnchor
		{
			get
			{
				return this._leftAnchor;
			}
			set
			{
				this._leftAnchor = value;
			}
		}

		private int topAnchor
		{
			get
			{
				return this._topAnchor;
			}
			set
			{
				this._topAnchor = value;
			}
		}

		/// <summary>
		/// left and top fix where the dialog stays. The combo box is filled once here, so folders
		/// created later appear only in a new instance.
		/// </summary>
		public DeleteInstance(int left, int top)
		{
			this.InitializeComponent();
			this.leftAnchor = left;
			this.topAnchor = top;
			this.comboBox1.Items.AddRange(listOfMonitors().ToArray());
		}

		internal static ArrayList listOfMonitors()
		{
			// GetDirectories returns full paths, which the loop below trims to bare folder names.
			string[] directories = Directory.GetDirectories(Application.StartupPath);
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < directories.Length; i++)
			{
				try
				{
					// The folder name relative to the startup path; it is listed only if
					// name\name.xml exists under it, e.g. Alpha\Alpha.xml. A folder that
					// throws is skipped.
					string name = directories[i].Replace(Application.StartupPath + Path.DirectorySeparatorChar, "");
					if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + name + ".xml"))
					{
						arrayList.Add(name);
					}
				}
				catch
				{
				}
			}
			return arrayList;
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// Takes the combo box text, so a name typed by hand is returned just like one picked
			// from the list.
			this.filename = this.comboBox1.Text;
			base.Hide();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			base.Hide();
		}

		/// <summary>
		/// Puts the form back at the anchor position after every move, which keeps it pinned where
		/// the caller placed it.
		/// </summary>
		private void DeleteInstance_Move(object sender, EventArgs e)
		{
			base.Left = this.leftAnchor;
			base.Top = this.topAnchor;
		}
	}

	/// <summary>
	/// Typed wrapper over CollectionBase. Item casts the entry back to Language and throws for an
	/// index outside the list.
	/// </summary>
	internal class LanguageCollection : CollectionBase
	{
		public void Add(Language language)
		{
			base.List.Add(language);
		}

		public Language Item(int index)
		{
			return (Language)base.List[index];
		}
	}
}
