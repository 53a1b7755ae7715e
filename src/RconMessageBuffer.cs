/*
 * Queues rcon messages and sends them from a timer once their time has passed, at most one per
 * tick. Each queued entry is one string of five '¬'-separated fields: send time as a file time,
 * text, IP address, port and password. AddMessageToBuffer appends entries and Tick sends and
 * removes them. SendImmediateMessage sends at once, pausing the timer and clearing matching
 * entries from the front. Tick runs on a thread-pool thread, so all list access is locked on the
 * list.
 */
using System;
using System.Collections;
using System.Net;
using System.Timers;

namespace DranoTra
{
    public class RconMessageBuffer
    {
        #region Member Variables

        /// <summary>
        /// This flag is true only if the constructor got through creating the list and the Rcon
        /// instance and wiring the timer. Otherwise adds are dropped and the constructor never
        /// starts the timer.
        /// </summary>
        private readonly bool initialized;
        private readonly ArrayList messageList;
        private readonly Rcon rcon;
        private readonly char[] delimiter = { '¬' };
        /// <summary>
        /// If a message is not successfully sent this is where it is
        /// stored.
        /// </summary>
        private string returnMessage;
        /// <summary>
        /// Tick and SendImmediateMessage stop this timer while they work and start it again
        /// afterwards.
        /// </summary>
        private readonly Timer timer = new Timer();
        #endregion

        #region Constructors

        /// <summary>
        /// Initialises a new instance of a buffer for sending messages
        /// </summary>
        /// <param name="interval">The duration in milliseconds between checking the buffer for messages to send</param>
        public RconMessageBuffer(int interval)
        {
            try
            {
                messageList = new ArrayList();
                rcon = new Rcon();
                timer.Elapsed +=new ElapsedEventHandler(Tick);
                timer.Interval = interval;
                initialized = true;
                timer.Start();
            }
            catch
            {
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// If a delayed message fails to send this is where it is 
        /// stored
        /// </summary>
        public string ReturnMessage
        {
            get { return returnMessage; }
            private set { returnMessage = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Add a message to the buffer
        /// </summary>
        /// <param name="message">The message to be added to the buffer</param>
        /// <param name="ipAddress">The IP address to send the message to</param>
        /// <param name="ipPort">The port the IP is running on</param>
        /// <param name="password">The Rcon password</param>
        public void AddMessageToBuffer(string message, IPAddress ipAddress, int ipPort, string password)
        {
           
                    try
                    {
                        if (initialized)
                        {
                            // Text with no '¬' is stamped with the current time, so it is due on
                            // the next tick. Text that already holds one is taken as "time¬text",
                            // and its leading part must parse as a file-time number in Tick. More
                            // than one '¬' in the text shifts the fields Tick reads.
                            if (!message.Contains(delimiter[0].ToString()))
                                message = DateTime.Now.ToFileTime() + delimiter[0].ToString() + message + delimiter[0].ToString() + ipAddress + delimiter[0].ToString() + ipPort + delimiter[0].ToString() + password;
                            else
                                message = message + "" + delimiter[0].ToString() + ipAddress + delimiter[0].ToString() + ipPort + delimiter[0].ToString() + password;
                            

                            lock (messageList)
                            {
                                bool add = true;
                                if (messageList.Count > 0)
                                {

                                    // A new entry is skipped if an existing entry contains it
                                    // whole, so identical text, stamp, address, port and password
                                    // are queued only once.
                                    foreach (string msg in messageList.ToArray())
                                    {
                                        if (msg.Contains(message))
                                            add = false;
                                    }
                                }
                                if (add)
                                    messageList.Add(message);
                            }

                        }
                        else
                        {
                            // The catch just below swallows this, so an uninitialized buffer drops
                            // the message without telling the caller.
                            throw new Exception("Unable to add message to buffer. Buffer is not initialized");
                        }
                    }
                    catch
                    {
                    }           

        }

        public string SendImmediateMessage(string message, IPAddress ipAddress, int ipPort, string password)
        {
            // The timer is stopped so Tick does not start another send during this one. It is
            // restarted below even when the send throws.
            timer.Stop();

            string returnCode = null;

            try
            {
                // The method returns rcon.send's result, or null if the send throws.
                returnCode = rcon.send(ipAddress, ipPort, password, message);
                bool removeFromBuffer = true;
                lock (messageList)
                {
                    // Entries containing the sent text are removed only from the front of the
                    // queue, stopping at the first non-match. Matching entries further back stay
                    // queued and Tick sends them later.
                    while (removeFromBuffer && messageList.Count > 0)
                    {
                        if (messageList[0].ToString().Contains(message))
                        {
                            messageList.RemoveAt(0);
                        }
                        else
                            removeFromBuffer = false;

                    }
                }
            }
            catch
            {
            }
            timer.Start();
            return returnCode;
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// Check the buffer to see what messages can be sent
        /// </summary>
        private void Tick(object source, ElapsedEventArgs e)
        {
            try
            {
                timer.Stop();
                // ReturnMessage is cleared on every tick, so it holds only what rcon.send returned
                // in the latest tick and is null when nothing was due.
                ReturnMessage = null;
                if (initialized)
                {
                    try
                    {
                        long tickCount = DateTime.Now.ToFileTime();
                        int removeIndex = -1;
                        lock (messageList)
                        {
                            // The scan sends only the first entry whose time has passed, then ends
                            // the loop by setting j past the end. With a 1000 ms interval, three
                            // due entries go out on three successive ticks.
                            for (int j = 0; j < messageList.Count; j++)
                            {
                                string message = messageList[j].ToString();
                                string[] splitMessage = message.Split(delimiter);
                                long timeToSend = Convert.ToInt64(splitMessage[0]);
                                if (tickCount > timeToSend)
                                {
                                     ReturnMessage = rcon.send(IPAddress.Parse(splitMessage[2]), Convert.ToInt32(splitMessage[3]), splitMessage[4], splitMessage[1]);
                                     removeIndex = j;
                                     j = messageList.Count;
                                }
                            }

                            // The entry is removed only after rcon.send has returned. The lock is
                            // held throughout, so no add or immediate send can shift the index.
                            if (removeIndex > -1)
                                messageList.RemoveAt(removeIndex);
                        }

                    }
                    catch (Exception err)
                    {
                        // If a send or a parse throws, the entry stays queued. The outer catch
                        // swallows the rethrown exception before timer.Start is reached, so the
                        // timer stays stopped until SendImmediateMessage starts it again.
                        timer.Stop();
                        throw new Exception(err.ToString());
                    }
                }
                else
                {
                    timer.Stop();
                    throw new Exception("A fatal error occured. Buffer is not initialized");
                }
                timer.Start();
            }
            catch
            {
            }
        }
        #endregion
    }
}
