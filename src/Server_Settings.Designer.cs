using System;
using System.Collections;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace DranoTra
{
	public partial class Server_Settings : System.Windows.Forms.Form
	{
		private string getGridBinary()
		{
			string[] array = new string[168];
			array[0] = "1";
			array[1] = "1";
			array[2] = "1";
			array[3] = "1";
			array[4] = "1";
			array[5] = "1";
			array[6] = "1";
			array[7] = "1";
			array[8] = "1";
			array[9] = "1";
			array[10] = "1";
			array[11] = "1";
			array[12] = "1";
			array[13] = "1";
			array[14] = "1";
			array[15] = "1";
			array[16] = "1";
			array[17] = "1";
			array[18] = "1";
			array[19] = "1";
			array[20] = "1";
			array[21] = "1";
			array[22] = "1";
			array[23] = "1";
			array[24] = "1";
			array[25] = "1";
			array[26] = "1";
			array[27] = "1";
			array[28] = "1";
			array[29] = "1";
			array[30] = "1";
			array[31] = "1";
			array[32] = "1";
			array[33] = "1";
			array[34] = "1";
			array[35] = "1";
			array[36] = "1";
			array[37] = "1";
			array[38] = "1";
			array[39] = "1";
			array[40] = "1";
			array[41] = "1";
			array[42] = "1";
			array[43] = "1";
			array[44] = "1";
			array[45] = "1";
			array[46] = "1";
			array[47] = "1";
			array[48] = "1";
			array[49] = "1";
			array[50] = "1";
			array[51] = "1";
			array[52] = "1";
			array[53] = "1";
			array[54] = "1";
			array[55] = "1";
			array[56] = "1";
			array[57] = "1";
			array[58] = "1";
			array[59] = "1";
			array[60] = "1";
			array[61] = "1";
			array[62] = "1";
			array[63] = "1";
			array[64] = "1";
			array[65] = "1";
			array[66] = "1";
			array[67] = "1";
			array[68] = "1";
			array[69] = "1";
			array[70] = "1";
			array[71] = "1";
			array[72] = "1";
			array[73] = "1";
			array[74] = "1";
			array[75] = "1";
			array[76] = "1";
			array[77] = "1";
			array[78] = "1";
			array[79] = "1";
			array[80] = "1";
			array[81] = "1";
			array[82] = "1";
			array[83] = "1";
			array[84] = "1";
			array[85] = "1";
			array[86] = "1";
			array[87] = "1";
			array[88] = "1";
			array[89] = "1";
			array[90] = "1";
			array[91] = "1";
			array[92] = "1";
			array[93] = "1";
			array[94] = "1";
			array[95] = "1";
			array[96] = "1";
			array[97] = "1";
			array[98] = "1";
			array[99] = "1";
			array[100] = "1";
			array[101] = "1";
			array[102] = "1";
			array[103] = "1";
			array[104] = "1";
			array[105] = "1";
			array[106] = "1";
			array[107] = "1";
			array[108] = "1";
			array[109] = "1";
			array[110] = "1";
			array[111] = "1";
			array[112] = "1";
			array[113] = "1";
			array[114] = "1";
			array[115] = "1";
			array[116] = "1";
			array[117] = "1";
			array[118] = "1";
			array[119] = "1";
			array[120] = "1";
			array[121] = "1";
			array[122] = "1";
			array[123] = "1";
			array[124] = "1";
			array[125] = "1";
			array[126] = "1";
			array[127] = "1";
			array[128] = "1";
			array[129] = "1";
			array[130] = "1";
			array[131] = "1";
			array[132] = "1";
			array[133] = "1";
			array[134] = "1";
			array[135] = "1";
			array[136] = "1";
			array[137] = "1";
			array[138] = "1";
			array[139] = "1";
			array[140] = "1";
			array[141] = "1";
			array[142] = "1";
			array[143] = "1";
			array[144] = "1";
			array[145] = "1";
			array[146] = "1";
			array[147] = "1";
			array[148] = "1";
			array[149] = "1";
			array[150] = "1";
			array[151] = "1";
			array[152] = "1";
			array[153] = "1";
			array[154] = "1";
			array[155] = "1";
			array[156] = "1";
			array[157] = "1";
			array[158] = "1";
			array[159] = "1";
			array[160] = "1";
			array[161] = "1";
			array[162] = "1";
			array[163] = "1";
			array[164] = "1";
			array[165] = "1";
			array[166] = "1";
			array[167] = "1";
			string[] array2 = array;
			IEnumerator enumerator = this.panel1.Controls.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Control control = (Control)enumerator.Current;
					try
					{
						string name = control.Name;
						int num = -1;
						if (name[0].ToString() == "g")
						{
							num = Convert.ToInt32(name.Substring(1));
						}
						if (num > -1)
						{
							array2[num - 1] = ((control.BackColor == Color.Blue) ? "1" : "0");
						}
					}
					catch
					{
						string result = null;
						return result;
					}
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
			return string.Join("", array2);
		}

		private void setGridBinary(string bin)
		{
			if (!string.IsNullOrEmpty(bin))
			{
				IEnumerator enumerator = this.panel1.Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Control control = (Control)enumerator.Current;
						try
						{
							string name = control.Name;
							int num = -1;
							if (name[0].ToString() == "g")
							{
								num = Convert.ToInt32(name.Substring(1));
							}
							if (num > -1)
							{
								control.BackColor = ((bin[num - 1].ToString() == "1") ? Color.Blue : Color.Red);
							}
						}
						catch
						{
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			this.setAllGrid("1");
		}

		private void setAllGrid(string v)
		{
			if (!string.IsNullOrEmpty(v))
			{
				IEnumerator enumerator = this.panel1.Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Control control = (Control)enumerator.Current;
						try
						{
							string name = control.Name;
							int num = -1;
							if (name[0].ToString() == "g")
							{
								num = Convert.ToInt32(name.Substring(1));
							}
							if (num > -1)
							{
								control.BackColor = ((v == "1") ? Color.Blue : Color.Red);
							}
						}
						catch
						{
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
			this.setAllGrid("0");
		}

		private void settingClick(object sender, EventArgs e)
		{
			this.settingsChanged = true;
		}

		private void settingChange(object sender, EventArgs e)
		{
			this.settingsChanged = true;
		}

		private void Server_Settings_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.settingsChanged)
			{
				if (MessageBox.Show("Are you sure you wish to cancel your changes..?", "Cancel Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = false;
			}
		}
	}
}
