/*
 * Runs a helper executable for one server instance and relays its output. The constructor builds
 * the start settings only when the server, own address, login and password are all non-empty.
 * start then launches the helper hidden and queues readData, which pushes each non-empty stdout
 * line onto the DataStack that callers drain through getDataStack. Commands reach the helper over
 * a fresh TCP connection to the loopback address on yport, and in developer mode start replays a
 * chosen log file instead of launching anything. StopAndCleanup asks the helper to exit, and five
 * seconds later die kills it and queues an exit notice.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DranoTra
{
	class PBUcon
	{
		private Socket mySocket;
		private Process p = new Process(); 
		private ProcessStartInfo psI;
		private StreamReader sr;
		
		private string login="";
		private readonly string myaddr="";
		private string password="";
		private readonly string server="";
		private readonly string yport;
		
		private bool initialised = false;
		private bool started = false;
		private byte[] cmd = new byte[1024];
		
		private Thread t;
		private ArrayList developerLog = new ArrayList();
		private bool developer = false;
		
		private readonly DataStack dataStack = new DataStack();
		
		private System.Windows.Forms.Timer killTimer = new System.Windows.Forms.Timer();
		
		private string instanceName;
		
		public PBUcon (string ServerIPAndPort, string MyaddrIPAndPort, string _login, string _password, string _yport, string _instanceName, bool _developer)
		{
			// If any of these is empty, the constructor returns before init, so initialised stays
			// false and the start settings stay null.
			if (String.IsNullOrEmpty(ServerIPAndPort) ||
			    String.IsNullOrEmpty(MyaddrIPAndPort) ||
			    String.IsNullOrEmpty(_login) ||
			    String.IsNullOrEmpty(_password)) return;
			
			server = ServerIPAndPort;
			myaddr = MyaddrIPAndPort;
			login = _login;
			password = _password;
			yport = _yport;
			
			instanceName = _instanceName;
			developer = _developer;
			
			init();
		}
		
		private void init() {
			try {
				// Each setting becomes a key=value argument for the helper, and TCPListenPort
				// carries the same port that sendMessage connects to.
				string cmdArgs = "server="+server+" login="+login+" password="+password+" myaddr="+myaddr+" TCPListenPort="+yport;
				
				psI = new ProcessStartInfo();
				
				// With instanceName srv1 this resolves to StartupPath\srv1\srv1_pbucon.exe, run
				// from the srv1 folder.
				psI.FileName = Application.StartupPath + Path.DirectorySeparatorChar + instanceName + Path.DirectorySeparatorChar + instanceName + "_pbucon.exe";
				psI.Arguments = cmdArgs;
				psI.RedirectStandardOutput = true;
                psI.UseShellExecute = false;
				psI.WindowStyle = ProcessWindowStyle.Hidden;
				psI.CreateNoWindow = true;
				psI.WorkingDirectory = Application.StartupPath + Path.DirectorySeparatorChar + instanceName;
				
				initialised = true;
				
				// The timer is left stopped here. StopAndCleanup starts it, so the helper gets
				// five seconds to exit before the tick calls die.
				killTimer.Interval = 5000;
				killTimer.Enabled = false;
				killTimer.Stop();
				killTimer.Tick += new System.EventHandler(killTimer_Tick);
				
			}catch{
				initialised = false;
				StopAndCleanup();
			}
		}
		
		public void sendMessage (string msg) {
			try{
				// Each message opens a new connection to the helper's listen port on the loopback
				// address and closes it again; any failure is swallowed.
				mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    mySocket.Connect(new IPEndPoint(IPAddress.Parse("127.0.0.1"), Convert.ToInt32(yport)));
                    // Messages are sent as UTF-8 with a line terminator appended.
                    cmd = Encoding.UTF8.GetBytes(msg+Environment.NewLine);
                    mySocket.Send (cmd, cmd.Length, SocketFlags.None);
                    
                    while(mySocket.Connected)
						mySocket.Disconnect(false);
					mySocket.Close();
					
					while(mySocket!=null) 
						mySocket = null;
					
			}catch{ if (mySocket != null) mySocket.Close(); }
		}
		
		public void start() {
			if (!started && !developer){
				// Clears any previous process first. die always queues the exit notice, so one
				// also appears before the new helper's output.
				die();
				started = true;
				try {
				p = new Process();
				p.StartInfo = psI;
				p.Start();
				sr = p.StandardOutput;
				}catch{ started = false; }
	            MethodInvoker mi = delegate { readData(); };
				try{
					mi.BeginInvoke(null, null);
				}catch{}
			}
			
			if (!started && developer){
				try {
				OpenFileDialog openFileDialog1 = new OpenFileDialog();
				openFileDialog1.Title = "Open PBUCON log file";
				openFileDialog1.InitialDirectory = Application.StartupPath;
				openFileDialog1.Filter = "PBUCON Log Files (*.log)|*.log";
				openFileDialog1.RestoreDirectory = true;
				if(openFileDialog1.ShowDialog() == DialogResult.OK) {
       				FileStream file = new FileStream(openFileDialog1.FileName, 
       				                                 FileMode.Open, 
       				                                 FileAccess.Read, 
       				                                 FileShare.None);
   				
					using (StreamReader reader = new StreamReader(file, Encoding.GetEncoding(1252))) {
						while (!reader.EndOfStream){
							string readString = reader.ReadLine();
							// Lines of 22 characters or fewer are skipped, and the first 22
							// characters are cut from the rest.
							if (!String.IsNullOrEmpty(readString) && readString.Length > 22){
								developerLog.Add(Encoding.GetEncoding(1252).GetString(Encoding.GetEncoding(1252).GetBytes(readString.Substring(22))));
							}
						}
					}
				}
				}catch{}
				
				try{
					// In developer mode the thread starts even when no file was chosen; readData
					// then polls the empty list, each failure caught and followed by the same wait.
					t = new Thread(readData);
					started = true;
					t.Start();
				}catch{}
			}
		}
		
		public DataStack getDataStack () {
			return dataStack;
		}
		
		private void readData() {
			// Runs until started is cleared; read errors are caught and the loop keeps going,
			// waiting 1 ms after each pass whether it read a line or failed.
			while (started) {
				try{
					string streamLine = "";
					if (!developer) {
						// ReadLine blocks until the helper writes a line; a null at end of stream
						// is skipped like an empty line.
						streamLine = sr.ReadLine();
					}else{
						streamLine = developerLog[0].ToString();
						developerLog.RemoveAt(0);
					}
					if (!String.IsNullOrEmpty(streamLine)){
						dataStack.pushData(streamLine);
					}
				}catch{}
				Thread.Sleep(1);
			}
		}
		
		public bool hasStarted() {
			return started;
		}
		
		public bool hasInitialised() {
			return initialised;
		}
		
		/// <summary>
		/// Clearing started ends the readData loop after its current read.
		/// </summary>
		public void StopAndCleanup(){
			started = false;
			try{
				sendMessage("pbuconexit");
				killTimer.Enabled = true;
				killTimer.Start();
			}catch{
				die();
			}
		}
		
		public void die() {
			try{ p.Kill(); }catch{}
			try{ p.Dispose(); }catch{}
			try{ p = null; }catch{}
			// The exit notice is pushed in finally, so it is queued even when there is no thread
			// to abort.
			try{ t.Abort(); }catch {} finally{ try {t = null;} catch{}; dataStack.pushData("PBUCON has exited"); }
		}
		
		private void killTimer_Tick(object sender, EventArgs e)
		{
			killTimer.Stop();
			killTimer.Enabled = false;
			die();
		}
	}
}
