/*
 * Drives a CAPI wrapper from one window: it probes the interface, creates and initializes a
 * wrapper instance, logs every message the wrapper reports as sent or received, and runs a
 * repeated connect-and-disconnect call test. The wrapper instance lives in the capi field. The
 * CAPI-Test button creates it when there is none, the Initialize button replaces it, and the
 * listening, logging and call-test code all use whichever instance is current. Wrapper events
 * may arrive off the UI thread, so both logging
 * methods marshal themselves onto it before touching the list view. Other buttons copy the wrapper
 * files to a folder and register or unregister every wrapper DLL in the working directory with
 * COM+.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.EnterpriseServices.Internal;
using System.Threading;

namespace CapiControl
{
    public partial class MainForm : Form
    {
        private Belrinia.Capi.CapiMessage lastSentMessage = null;
        /// <summary>
        /// Messages reported by the wrapper's receive event, oldest first. WaitForMessage takes
        /// them from the call-test thread, so this queue is shared between that thread and
        /// whichever thread raises the event.
        /// </summary>
        private readonly System.Collections.Generic.Queue<Belrinia.Capi.CapiMessage> receivedMessages = new System.Collections.Generic.Queue<Belrinia.Capi.CapiMessage>();
        /// <summary>
        /// Current wrapper instance, null until the CAPI-Test or Initialize button creates one.
        /// Only the Initialize path calls Initialize and attaches the message handlers.
        /// </summary>
        private Belrinia.Capi.ICapi capi = null;

        /// <summary>
        /// This method is called by the .NET Framework.
        /// </summary>
        public MainForm()
        {
            // Controls must exist before the plug-ins are handed this form, so InitializeComponent
            // runs first. The plug-ins are then initialized, given the form as parent, and loaded,
            // in that order.
            this.InitializeComponent();

            // The close handler is attached here in code rather than in the designer file.
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);

            // Connect the plug-ins to the form
            Belrinia.PlugIns.PlugIns.InitPlugIns();
            Belrinia.PlugIns.PlugIns.SetParentForm(this);

            // Load all available plug-ins
            Belrinia.PlugIns.PlugIns.loadPlugIns(null, null, true);
        }

        private void MainForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Detaches both message handlers from the current wrapper and drops the reference.
            // Events the wrapper raises afterwards then no longer reach this form's logging
            // methods.
            if (this.capi != null)
            {
                this.capi.CapiMessageReceived -= new EventHandler<Belrinia.Capi.CapiMessageEventArgs>(this.capi_CapiMessageReceived);
                this.capi.CapiMessageSent -= new EventHandler<Belrinia.Capi.CapiMessageEventArgs>(this.capi_CapiMessageSent);
            }
            this.capi = null;
        }

        /// <summary>
        /// Quits the program.
        /// </summary>
        private void exitToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the wrapper DLL and its XML file from the current working directory into the
        /// chosen folder, overwriting existing copies. Cancelling the dialog does nothing.
        /// </summary>
        private void buttonDeployCapiWrapper_Click(Object sender, EventArgs e)
        {
            // Let the user choose the target folder
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // The two copies run one after the other. If the DLL copy throws, the XML is not
            // copied. If the XML copy throws, the DLL is already in the target folder. In both
            // cases the exception message is shown instead of the success box.
            try
            {
                // Copy the DLL and the XML
                File.Copy(@"Belrinia.Capi.dll", dialog.SelectedPath + @"\Belrinia.Capi.dll", true);
                File.Copy(@"Belrinia.Capi.xml", dialog.SelectedPath + @"\Belrinia.Capi.xml", true);

                MessageBox.Show("Files deployed");
            }
            catch (Exception capturedException)
            {
                MessageBox.Show("Error on deploying: " + capturedException.Message);
            }
        }


        /// <summary>
        /// Adds a log output to the list view
        /// </summary>
        private void AddLogEntry(String message)
        {
            // When called from a wrapper or worker thread, the method re-enters itself through
            // Invoke on the UI thread. Invoke waits, so the caller blocks until the row has been
            // added.
            if (this.listViewCapiLog.InvokeRequired == true)
                this.listViewCapiLog.Invoke(new EventHandler(delegate { this.AddLogEntry(message); }));
            else
            {
                lock (this.listViewCapiLog)
                {
                    // Free-text rows fill only the time and information cells and leave direction,
                    // command and length empty. Every row therefore still has five cells, which
                    // the clipboard copy reads.
                    this.listViewCapiLog.Items.Add(new ListViewItem(new String[] { DateTime.Now.ToString("T"), String.Empty, String.Empty, String.Empty, message }));
                    // Making the newest row the top item keeps the latest entry in view.
                    this.listViewCapiLog.TopItem = this.listViewCapiLog.Items[this.listViewCapiLog.Items.Count - 1];
                    this.listViewCapiLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                }
                // Pumps pending window messages so the list repaints while a long UI-thread
                // handler, such as the CAPI-Test sequence, is still running.
                Application.DoEvents();
            }
        }
        
        
        /// <summary>
        /// Adds a log output for messages to the list view
        /// </summary>
        private void AddMessageLogEntry(Belrinia.Capi.CapiMessageEventArgs e)
        {
            // Uses the same marshalling as AddLogEntry. Each message then gets one row: time,
            // direction arrow, command name, message length, and the message's additional
            // information.
            if (this.listViewCapiLog.InvokeRequired == true)
                this.listViewCapiLog.Invoke(new EventHandler(delegate { this.AddMessageLogEntry(e); }));
            else
            {
                lock (this.listViewCapiLog)
                {
                    String messageDirection = "=>";
                    // The direction comes from two bits of the command value. Masked with 0x0300,
                    // the results 0x0100 and 0x0300 show "<=", and the results 0x0000 and 0x0200
                    // keep "=>". For example, a command value of 0x0182 masks to 0x0100 and shows
                    // "<=".
                    if (((int)e.CapiMessage.Command & 0x0300) == 0x0100
                           || ((int)e.CapiMessage.Command & 0x0300) == 0x0300)
                        messageDirection = "<=";

                    String resultInformation = String.Empty;
                    // A zero result adds nothing. Any other value is appended as its CapiResults
                    // name, or as the plain number when the enum has no name for it.
                    if (e.CapiResult != 0)
                        resultInformation = ", " + ((Belrinia.Capi.Enumerations.CapiResults)e.CapiResult).ToString();

                    this.listViewCapiLog.Items.Add(new ListViewItem(new String[] { DateTime.Now.ToString("T"), messageDirection, e.CapiMessage.Command.ToString(), e.CapiMessage.Length.ToString(), e.CapiMessage.GetAdditionalInformations() + resultInformation }));
                    this.listViewCapiLog.TopItem = this.listViewCapiLog.Items[this.listViewCapiLog.Items.Count - 1];
                    this.listViewCapiLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                }
                Application.DoEvents();
            }
        }
        


        /// <summary>
        /// Called when a message was sent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void capi_CapiMessageSent(object sender, Belrinia.Capi.CapiMessageEventArgs e)
        {
            this.lastSentMessage = e.CapiMessage;

            this.AddMessageLogEntry(e);
        }

        
        /// <summary>
        /// Called when a message is received
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void capi_CapiMessageReceived(object sender, Belrinia.Capi.CapiMessageEventArgs e)
        {
            // The message is queued before logging, so WaitForMessage polling on another thread
            // can see it while the log row is still being marshalled to the UI thread. Every
            // DISCONNECT_IND is then answered with a message built from the received one,
            // including the ones the call test also waits for.
            lock (this.receivedMessages)
                this.receivedMessages.Enqueue(e.CapiMessage);

            this.AddMessageLogEntry(e);

            // Disconnect indications are answered automatically.
            if (e.CapiMessage.Command == Belrinia.Capi.Enumerations.CapiCommand.DISCONNECT_IND)
                new Belrinia.Capi.CapiMessage(this.capi, e.CapiMessage).SendMessage();

            // Data is answered automatically, so that CAPI frees the data block.
            if (e.CapiMessage.Command == Belrinia.Capi.Enumerations.CapiCommand.DATA_B3_IND)
            {
                Belrinia.Capi.CapiMessage_DATA_B3_RESP messageDATA_B3_RESP = new Belrinia.Capi.CapiMessage_DATA_B3_RESP(this.capi, e.CapiMessage);
                messageDATA_B3_RESP.DataHandle = ((Belrinia.Capi.CapiMessage_DATA_B3_IND)e.CapiMessage).DataHandle;
                messageDATA_B3_RESP.SendMessage();
            }
        }


        /// <summary>
        /// Tests, if CAPI is available (correct installed)
        /// </summary>
        private void buttonCapiTest_Click(object sender, EventArgs e)
        {
            // Get the result from the Belrinia.Capi wrapper
            if (this.capi == null)
                this.capi = new Belrinia.Capi.Capi();

            // Without a wrapper, a fresh instance is stored in capi and probed without calling
            // Initialize or attaching the message handlers. An initialized wrapper is probed as it
            // is, still listening. Each of the five probes below follows the same
            // pattern: set the command label, clear lastException, build the result text, then log
            // either the result or the full exception in finally. A failing probe is logged and
            // the next probe still runs.
            System.Exception lastException = null;
            String command = String.Empty;
            String result = String.Empty;

            try
            {
                // Test, if CAPI is installed
                command = "CAPI_INSTALLED";
                // Clearing lastException at the start of each block keeps an earlier failure from
                // marking this probe as failed.
                lastException = null;
                result = "CAPI is ";
                if (this.capi.IsInstalled == true)
                    result += "installed";
                else
                    result += "not installed";
            }
            catch (System.Exception captureException)
            {
                lastException = captureException;
            }
            finally
            {
                if (lastException != null)
                    this.AddLogEntry(String.Format("Error calling '{0}': {1}", command, lastException.ToString()));
                else
                    this.AddLogEntry(String.Format("'{0}' successfully tested: {1}", command, result));
            }

            try
            {
                // Get manufacturer of CAPI
                command = "CAPI_GET_MANUFACTURER";
                lastException = null;
                result = "CAPI manufacurer is '" + this.capi.Manufacturer + "'";
            }
            catch (System.Exception captureException)
            {
                lastException = captureException;
            }
            finally
            {
                if (lastException != null)
                    this.AddLogEntry(String.Format("Error calling '{0}': {1}", command, lastException.ToString()));
                else
                    this.AddLogEntry(String.Format("'{0}' successfully tested: {1}", command, result));
            }

            try
            {
                // Get serial number of CAPI
                command = "CAPI_GET_SERIAL_NUMBER";
                lastException = null;
                result = "CAPI serial number is '" + this.capi.SerialNumber + "'";
            }
            catch (System.Exception captureException)
            {
                lastException = captureException;
            }
            finally
            {
                if (lastException != null)
                    this.AddLogEntry(String.Format("Error calling '{0}': {1}", command, lastException.ToString()));
                else
                    this.AddLogEntry(String.Format("'{0}' successfully tested: {1}", command, result));
            }

            try
            {
                // Get version information of CAPI
                command = "CAPI_GET_VERSION";
                lastException = null;
                Belrinia.Capi.Structures.CapiVersions versionInformation = this.capi.CapiVersions;
                // Formats two major.minor pairs. For example, CAPI 2.0 with manufacturer 1.5 gives
                // "CAPI version is 2.0, manufacturer version is 1.5".
                result = String.Format("CAPI version is {0}.{1}, manufacturer version is {2}.{3}", versionInformation.CapiMajor, versionInformation.CapiMinor, versionInformation.ManufacturerMajor, versionInformation.ManufacturerMinor);
            }
            catch (System.Exception captureException)
            {
                lastException = captureException;
            }
            finally
            {
                if (lastException != null)
                    this.AddLogEntry(String.Format("Error calling '{0}': {1}", command, lastException.ToString()));
                else
                    this.AddLogEntry(String.Format("'{0}' successfully tested: {1}", command, result));
            }

            try
            {
                // Get CAPI profile
                command = "CAPI_GET_PROFILE";
                lastException = null;
                // Only the first 16-bit value of the returned profile structure is read, and it is
                // reported as the controller count.
                Belrinia.Capi.Structures.DataStructure profileInformation = this.capi.CapiProfile(0);
                result = String.Format("Controllers: {0}", profileInformation.ReadUInt16());
            }
            catch (System.Exception captureException)
            {
                lastException = captureException;
            }
            finally
            {
                if (lastException != null)
                    this.AddLogEntry(String.Format("Error calling '{0}': {1}", command, lastException.ToString()));
                else
                    this.AddLogEntry(String.Format("'{0}' successfully tested: {1}", command, result));
            }
        }


        /// <summary>
        /// Initializes the CAPI wrapper
        /// </summary>
        private void buttonInitializeCapi_Click(object sender, EventArgs e)
        {
            // For logging the API calls
            String command = String.Empty;
            String result = String.Empty;
            System.Exception lastException = null;

            // Initialize the API
            try
            {
                // This label names the wrapper in the log line written by finally, for success and
                // failure alike.
                command = "CAPI wrapper";
                lastException = null;

                // Clean up existing wrapper connections
                if (this.capi != null)
                {
                    // Any previous wrapper is stopped, detached and disposed before it is
                    // replaced, so its events cannot reach the handlers alongside the new
                    // instance's.
                    this.capi.StopListening();
                    this.capi.CapiMessageReceived -= new EventHandler<Belrinia.Capi.CapiMessageEventArgs>(this.capi_CapiMessageReceived);
                    this.capi.CapiMessageSent -= new EventHandler<Belrinia.Capi.CapiMessageEventArgs>(this.capi_CapiMessageSent);
                    this.capi.Dispose();
                }

                // Create a new reference to the wrapper
                this.capi = new Belrinia.Capi.Capi();

                // Initialize the wrapper and register for messages
                this.capi.Initialize();
                // Handlers are attached only after Initialize returns. If Initialize throws, the
                // new instance stays in capi without handlers, and the listening buttons keep
                // their previous state.
                this.capi.CapiMessageReceived += new EventHandler<Belrinia.Capi.CapiMessageEventArgs>(this.capi_CapiMessageReceived);
                this.capi.CapiMessageSent += new EventHandler<Belrinia.Capi.CapiMessageEventArgs>(this.capi_CapiMessageSent);

                result = "CAPI wrapper is running";

                // The listening buttons start disabled in the designer and are enabled only here,
                // after a successful initialization.
                this.buttonStartListening.Enabled = true;
                this.buttonStopListening.Enabled = true;
            }
            catch (System.Exception captureException)
            {
                lastException = captureException;
            }
            finally
            {
                if (lastException != null)
                    this.AddLogEntry(String.Format("Error initializing '{0}': {1}", command, lastException.ToString()));
                else
                    this.AddLogEntry(String.Format("'{0}' successfully initialized: {1}", command, result));
            }

            // On failure the log already holds the exception, and the box additionally advises
            // running the CAPI test first.
            if (lastException != null)
            {
                MessageBox.Show("Fehler beim Erstellen einer CAPI-Verbindung über den Wrapper. Führen Sie bitte zunächst einen CAPI-Test durch, um festzustellen, ob CAPI auf ihrem System korrekt installiert wurde und vom Wrapper korrekt angesprochen werden kann.");
                return;
            }
        }


        /// <summary>
        /// Starts listening for CAPI messages
        /// </summary>
        private void buttonStartListening_Click(object sender, EventArgs e)
        {
            // The null check is needed because capi is set only by the test or initialize buttons.
            // The button itself is enabled only after Initialize succeeds.
            if (this.capi != null)
                this.capi.StartListening();
        }


        /// <summary>
        /// Stops listening for CAPI messages
        /// </summary>
        private void buttonStopListening_Click(object sender, EventArgs e)
        {
            if (this.capi != null)
                this.capi.StopListening();
        }


        /// <summary>
        /// Clears the list view
        /// </summary>
        private void buttonClearView_Click(object sender, EventArgs e)
        {
            this.listViewCapiLog.Items.Clear();
        }


        /// <summary>
        /// Copies the content of the listview into the clipboard
        /// </summary>
        private void buttonCopyToClipboard_Click(object sender, EventArgs e)
        {
            // Each row becomes its five cells joined by tab characters and ended by a newline. A
            // free-text row therefore yields the time, three empty cells and the message. An empty
            // list copies nothing, as the clipboard takes no empty text.
            StringBuilder content = new StringBuilder();
            foreach (ListViewItem line in this.listViewCapiLog.Items)
                content.Append(line.SubItems[0].Text + "\t" + line.SubItems[1].Text + "\t" + line.SubItems[2].Text + "\t" + line.SubItems[3].Text + "\t" + line.SubItems[4].Text + "\n");

            if (content.Length > 0)
                Clipboard.SetText(content.ToString());
        }


        /// <summary>
        /// Wait for a message to be received
        /// </summary>
        private Belrinia.Capi.CapiMessage WaitForMessage(Belrinia.Capi.Enumerations.CapiCommand command, int timeout)
        {
            // Messages are taken from the queue in the order they arrived; those that do not match
            // are dropped. A message that arrived after the previous wait, even before this call,
            // can therefore match. The timeout counts loop passes that each sleep at least 1 ms,
            // so 3000 waits at least about three seconds. Zero or a negative value returns null
            // at once.
            while (timeout-- > 0)
            {
                lock (this.receivedMessages)
                    while (this.receivedMessages.Count > 0)
                    {
                        Belrinia.Capi.CapiMessage message = this.receivedMessages.Dequeue();
                        if (message.Command == command)
                            return message;
                    }

                Thread.Sleep(1);
            }

            // Null means no matching message arrived in time, and callers treat it as no reply.
            return null;
        }

        
        /// <summary>
        /// Tests calling a number without a CAPI connection
        /// </summary>
        private void buttonStartCallingWithoutConnection_Click(object sender, EventArgs e)
        {
            // The test runs on a new foreground thread so the window stays responsive. It uses the
            // current capi instance, which must have been initialized with handlers attached for
            // WaitForMessage to see any replies.
            Thread testThread = new Thread(delegate()
            {
                // The int index is compared with the decimal Value on each pass. A value of 0 runs
                // no calls, and a value of 3 runs indices 0 to 2.
                for (int testIndex = 0; testIndex < this.numericUpDownCallsWithoutConnection.Value; testIndex ++)
                {
                    // Connect and disconnect without connection
                    Belrinia.Capi.CapiMessage_CONNECT_REQ messageCONNECT_REQ = new Belrinia.Capi.CapiMessage_CONNECT_REQ(this.capi, 1, "**21", "**21", Belrinia.Capi.Enumerations.CIPValue.cipValueAudio3_1Khz);
                    // A send error, or no confirmation within 3000 ms, skips straight to the next
                    // call without the 2500 ms pause at the end of the loop.
                    if (messageCONNECT_REQ.SendMessage() != (int)Belrinia.Capi.Enumerations.CapiResults.Ok)
                        continue;

                    if (messageCONNECT_REQ.WaitForConfirmation(3000) == false)
                        continue;

                    // A nonzero confirmation info ends the whole thread, so the remaining calls
                    // are not attempted. For a count of 5 that fails on the second call, calls
                    // three to five never run.
                    if (messageCONNECT_REQ.ConfirmationInfo != Belrinia.Capi.Enumerations.CapiResults.Ok)
                    {
                        // An error has been returned
                        // Stop further ado
                        return;
                    }

                    // Now the connection has been made.
                    // Wait for the connection to be completely established
                    Belrinia.Capi.CapiMessage_CONNECT_IND messageCONNECT_IND = this.WaitForMessage(Belrinia.Capi.Enumerations.CapiCommand.CONNECT_IND, 5000) as Belrinia.Capi.CapiMessage_CONNECT_IND;
                    // The as cast yields null both on timeout and when the matched message is not
                    // a CapiMessage_CONNECT_IND instance. In either case no disconnect is sent and
                    // the loop only pauses.
                    if (messageCONNECT_IND != null)
                    {
                        // The disconnect request is built from the CONNECT_REQ's confirmation
                        // message, not from the received indication.
                        Belrinia.Capi.CapiMessage_DISCONNECT_REQ messageDISCONNECT_REQ = new Belrinia.Capi.CapiMessage_DISCONNECT_REQ(this.capi, messageCONNECT_REQ.ConfirmationMessage);
                        messageDISCONNECT_REQ.SendMessage();
                        messageDISCONNECT_REQ.WaitForConfirmation(3000);

                        // A response is sent here only if a DISCONNECT_IND arrives within about
                        // three seconds. The receive handler also answers every DISCONNECT_IND on
                        // its own.
                        Belrinia.Capi.CapiMessage_DISCONNECT_IND messageDISCONNECT_IND = this.WaitForMessage(Belrinia.Capi.Enumerations.CapiCommand.DISCONNECT_IND, 3000) as Belrinia.Capi.CapiMessage_DISCONNECT_IND;
                        if (messageDISCONNECT_IND != null)
                        {
                            Belrinia.Capi.CapiMessage_DISCONNECT_RESP messageDISCONNECT_RESP = new Belrinia.Capi.CapiMessage_DISCONNECT_RESP(this.capi, messageDISCONNECT_IND);
                            messageDISCONNECT_RESP.SendMessage();
                        }
                    }
                    
                    // Wait a moment before next call
                    Thread.Sleep(2500);
                }
            });
            
            testThread.Start();
        }


        /// <summary>
        /// Tests calling a number with a CAPI connection: the call is answered on this application,
        /// which plays a sound file as the announcement that the calling side listens to
        /// </summary>
        private void buttonStartCallingWithConnection_Click(object sender, EventArgs e)
        {
            // Let the user choose the sound file to play
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            String soundFile = dialog.FileName;

            // The test runs on a new foreground thread like the test without connection, with the
            // same number on controller 1. The call arrives on this same application, which then
            // is the answering side too.
            Thread testThread = new Thread(delegate()
            {
                byte[] sound = File.ReadAllBytes(soundFile);

                for (int testIndex = 0; testIndex < this.numericUpDownCallsWithConnection.Value; testIndex++)
                {
                    // Call with a voice B channel
                    Belrinia.Capi.CapiMessage_CONNECT_REQ messageCONNECT_REQ = new Belrinia.Capi.CapiMessage_CONNECT_REQ(this.capi, 1, "**21", "**21", Belrinia.Capi.Enumerations.CIPValue.cipValueAudio3_1Khz);
                    messageCONNECT_REQ.BProtocol = new Belrinia.Capi.Structures.VoiceProtocol();
                    // A send error, or no confirmation within 3000 ms, skips straight to the next
                    // call, and a nonzero confirmation info ends the whole thread, as in the test
                    // without connection.
                    if (messageCONNECT_REQ.SendMessage() != (int)Belrinia.Capi.Enumerations.CapiResults.Ok)
                        continue;

                    if (messageCONNECT_REQ.WaitForConfirmation(3000) == false)
                        continue;

                    if (messageCONNECT_REQ.ConfirmationInfo != Belrinia.Capi.Enumerations.CapiResults.Ok)
                        return;

                    // Answer the incoming call with a voice B channel
                    Belrinia.Capi.CapiMessage_CONNECT_IND messageCONNECT_IND = this.WaitForMessage(Belrinia.Capi.Enumerations.CapiCommand.CONNECT_IND, 5000) as Belrinia.Capi.CapiMessage_CONNECT_IND;
                    if (messageCONNECT_IND != null)
                    {
                        Belrinia.Capi.CapiMessage_CONNECT_RESP messageCONNECT_RESP = new Belrinia.Capi.CapiMessage_CONNECT_RESP(this.capi, messageCONNECT_IND, Belrinia.Capi.Enumerations.CapiReject.Accept);
                        messageCONNECT_RESP.BProtocol = new Belrinia.Capi.Structures.VoiceProtocol();

                        // Once connected, the calling side connects the B channel and the
                        // answering side answers it
                        Belrinia.Capi.CapiMessage_CONNECT_B3_IND messageCONNECT_B3_IND = null;
                        if (messageCONNECT_RESP.SendMessage() == (int)Belrinia.Capi.Enumerations.CapiResults.Ok
                            && this.WaitForMessage(Belrinia.Capi.Enumerations.CapiCommand.CONNECT_ACTIVE_IND, 5000) != null)
                        {
                            Belrinia.Capi.CapiMessage_CONNECT_B3_REQ messageCONNECT_B3_REQ = new Belrinia.Capi.CapiMessage_CONNECT_B3_REQ(this.capi, messageCONNECT_REQ.ConfirmationMessage);
                            if (messageCONNECT_B3_REQ.SendMessage() == (int)Belrinia.Capi.Enumerations.CapiResults.Ok
                                && messageCONNECT_B3_REQ.WaitForConfirmation(3000)
                                && messageCONNECT_B3_REQ.ConfirmationInfo == Belrinia.Capi.Enumerations.CapiResults.Ok)
                                messageCONNECT_B3_IND = this.WaitForMessage(Belrinia.Capi.Enumerations.CapiCommand.CONNECT_B3_IND, 5000) as Belrinia.Capi.CapiMessage_CONNECT_B3_IND;
                        }

                        if (messageCONNECT_B3_IND != null
                            && new Belrinia.Capi.CapiMessage_CONNECT_B3_RESP(this.capi, messageCONNECT_B3_IND, Belrinia.Capi.Enumerations.CapiReject.Accept).SendMessage() == (int)Belrinia.Capi.Enumerations.CapiResults.Ok
                            && this.WaitForMessage(Belrinia.Capi.Enumerations.CapiCommand.CONNECT_B3_ACTIVE_IND, 5000) != null)
                        {
                            // The answering side plays the sound file in blocks of at most 2048
                            // bytes. The calling side's DATA_B3_IND are answered by the receive
                            // handler.
                            int dataHandle = 0;
                            for (int index = 0; index < sound.Length; dataHandle++)
                            {
                                Belrinia.Capi.CapiMessage_DATA_B3_REQ messageDATA_B3_REQ = new Belrinia.Capi.CapiMessage_DATA_B3_REQ(this.capi, messageCONNECT_B3_IND);
                                index += messageDATA_B3_REQ.WriteData(sound, index, dataHandle, Belrinia.Capi.Enumerations.B3DataFlags.None);
                                bool sent = messageDATA_B3_REQ.SendMessage() == (int)Belrinia.Capi.Enumerations.CapiResults.Ok
                                    && messageDATA_B3_REQ.WaitForConfirmation(3000)
                                    && messageDATA_B3_REQ.ConfirmationInfo == Belrinia.Capi.Enumerations.CapiResults.Ok;
                                messageDATA_B3_REQ.Dispose();
                                if (!sent)
                                    break;
                            }

                            // Listen until the last block has arrived
                            Thread.Sleep(1000);
                        }
                    }

                    // The calling side clears the call, as the test without connection does
                    Belrinia.Capi.CapiMessage_DISCONNECT_REQ messageDISCONNECT_REQ = new Belrinia.Capi.CapiMessage_DISCONNECT_REQ(this.capi, messageCONNECT_REQ.ConfirmationMessage);
                    messageDISCONNECT_REQ.SendMessage();
                    messageDISCONNECT_REQ.WaitForConfirmation(3000);

                    Belrinia.Capi.CapiMessage_DISCONNECT_IND messageDISCONNECT_IND = this.WaitForMessage(Belrinia.Capi.Enumerations.CapiCommand.DISCONNECT_IND, 3000) as Belrinia.Capi.CapiMessage_DISCONNECT_IND;
                    if (messageDISCONNECT_IND != null)
                    {
                        Belrinia.Capi.CapiMessage_DISCONNECT_RESP messageDISCONNECT_RESP = new Belrinia.Capi.CapiMessage_DISCONNECT_RESP(this.capi, messageDISCONNECT_IND);
                        messageDISCONNECT_RESP.SendMessage();
                    }

                    // Wait a moment before next call
                    Thread.Sleep(2500);
                }
            });

            testThread.Start();
        }

        private void labelDeployCapiWrapper_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Sorry, not yet implemented.");
        }

        /// <summary>
        /// Registers the .NET wrapper DLL as a COM assembly in the COM+ Component Services
        /// This is the same procedure as using regsvcs.exe, but integrated into the application, so no dependencies are created
        /// </summary>
        /// <param name="assemblyPath"></param>
        /// <returns></returns>
        private Boolean RegisterAssembly(String assemblyPath)
        {
            // Each known exception type from the COM+ registration call is caught separately and
            // shown with its own German text. The catch for Exception must stay last, because C#
            // rejects a catch that follows a more general one. Every failure returns false after
            // its message box, and success shows a confirmation and returns true.
            Publish publish = new Publish();

            try
            {
                publish.RegisterAssembly(assemblyPath);
            }
            catch (System.EnterpriseServices.RegistrationException registrationException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} konnte nicht registriert werden: {1}", assemblyPath, registrationException.Message));
                return false;
            }
            catch (System.Security.SecurityException securityException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Registrierung der Assembly {0} konnte aus Sicherheitsgründen nicht fortgesetzt werden: {1}", assemblyPath, securityException.Message));
                return false;
            }
            catch (System.ArgumentNullException argumentNullException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Es wurde ein ungültiger Verweis entdeckt: {1}", assemblyPath, argumentNullException.Message));
                return false;
            }
            catch (System.IO.FileNotFoundException fileNotFoundException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} konnte nicht gefunden werden: {1}", assemblyPath, fileNotFoundException.Message));
                return false;
            }
            catch (System.BadImageFormatException badImageFormatException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} hat ein unerwartetes Format: {1}", assemblyPath, badImageFormatException.Message));
                return false;
            }
            catch (System.IO.FileLoadException fileLoadException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} konnte nicht geladen werden: {1}", assemblyPath, fileLoadException.Message));
                return false;
            }
            catch (System.InvalidOperationException invalidOperationException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Das Objekt zur Registrierung ist ungültig: {1}", assemblyPath, invalidOperationException.Message));
                return false;
            }
            catch (Exception generalException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Ein nicht erwartetes Problem ist aufgetreten: {1}", assemblyPath, generalException.Message));
                return false;
            }

            // Success
            System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} wurde erfolgreich als COM-Komponente registeriert.", assemblyPath));
            return true;
        }



        /// <summary>
        /// Unregisters the .NET wrapper DLL as a COM assembly in the COM+ Component Services
        /// This is the same procedure as using regsvcs.exe, but integrated into the application, so no dependencies are created
        /// </summary>
        /// <param name="assemblyPath"></param>
        /// <returns></returns>
        private Boolean UnRegisterAssembly(String assemblyPath)
        {
            // Uses the same exception mapping as RegisterAssembly, with unregistration wording. It
            // returns false on any failure and true after the success box.
            Publish publish = new Publish();

            try
            {
                publish.UnRegisterAssembly(assemblyPath);
            }
            catch (System.EnterpriseServices.RegistrationException registrationException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Registrierung der Assembly {0} konnte nicht rückgängig gemacht werden: {1}", assemblyPath, registrationException.Message));
                return false;
            }
            catch (System.Security.SecurityException securityException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Registrierung der Assembly {0} konnte aus Sicherheitsgründen nicht rüchgängig gemacht werden: {1}", assemblyPath, securityException.Message));
                return false;
            }
            catch (System.ArgumentNullException argumentNullException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Es wurde ein ungültiger Verweis entdeckt: {1}", assemblyPath, argumentNullException.Message));
                return false;
            }
            catch (System.IO.FileNotFoundException fileNotFoundException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} konnte nicht gefunden werden: {1}", assemblyPath, fileNotFoundException.Message));
                return false;
            }
            catch (System.BadImageFormatException badImageFormatException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} hat ein unerwartetes Format: {1}", assemblyPath, badImageFormatException.Message));
                return false;
            }
            catch (System.IO.FileLoadException fileLoadException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} konnte nicht geladen werden: {1}", assemblyPath, fileLoadException.Message));
                return false;
            }
            catch (System.InvalidOperationException invalidOperationException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Das Objekt zur Registrierung ist ungültig: {1}", assemblyPath, invalidOperationException.Message));
                return false;
            }
            catch (Exception generalException)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Ein nicht erwartetes Problem ist aufgetreten: {1}", assemblyPath, generalException.Message));
                return false;
            }

            // Success
            System.Windows.Forms.MessageBox.Show(String.Format("Die Assembly {0} ist nun nicht mehr als COM-Komponente registeriert.", assemblyPath));
            return true;
        }


        /// <summary>
        /// Registers the .NET wrapper and the service as COM+ assemblies
        /// </summary>
        private void buttonComRegistration_Click(object sender, EventArgs e)
        {
            // Search for the wrapper DLL to register
            FileInfo[] files = (new System.IO.DirectoryInfo(@".")).GetFiles("Belrinia.Capi.*");
            // The search uses the process's current working directory, the same place the deploy
            // button copies from. The pattern matches every file whose name starts with the
            // wrapper prefix. The extension check is case-insensitive, so a ".DLL" or ".dll" file
            // is registered and the XML file is skipped. Each DLL shows its own success or error
            // box.
            foreach (FileInfo file in files)
            {
                if (file.Extension.ToUpperInvariant() == ".DLL")
                    this.RegisterAssembly(file.FullName);
            }
        }


        /// <summary>
        /// Unregisters the .NET wrapper and the service as COM+ assemblies
        /// </summary>
        private void buttonComUnRegistration_Click(object sender, EventArgs e)
        {
            // Search for the wrapper DLL to unregister
            FileInfo[] files = (new System.IO.DirectoryInfo(@".")).GetFiles("Belrinia.Capi.*");
            // Uses the same search and filter as registration and unregisters each matching DLL in
            // turn, each with its own message box.
            foreach (FileInfo file in files)
            {
                if (file.Extension.ToUpperInvariant() == ".DLL")
                    this.UnRegisterAssembly(file.FullName);
            }
        }
    }
}
