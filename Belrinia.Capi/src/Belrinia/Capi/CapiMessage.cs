/*
 * Builds and parses CAPI 2.0 messages. A base class writes a 12-byte header plus per-command
 * parameters into an unmanaged buffer for sending, and reads received bytes back into fields;
 * every subclass binds itself to one command through CommandAttribute and supplies its parameters
 * through the ReadMessageData and WriteMessageData hooks. SendMessage resets the buffer, writes
 * the header, lets the subclass append parameters, patches the total length in, keeps a managed
 * copy and hands the message to ICapi.SendMessage. Received messages are copied from a pointer
 * into a managed array and parsed by ReadMessage, which reads the header and then calls the
 * subclass hook with the read position just past it. A sender can block in WaitForConfirmation
 * until the ConfirmationMessage setter stores a confirmation; both synchronize on the message
 * object itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using Attributes;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi
{
    /// <summary>
    /// Any CAPI 2.0 message class has to be derived from this class.
    /// </summary>
    public class CapiMessage : IDisposable
    {
        /// <summary>
        /// Size in bytes of the unmanaged send buffer that Reset allocates; WriteBytes and
        /// WriteStruct refuse any write that would end past it, and CheckStructure derives its
        /// limit from it.
        /// </summary>
        internal const int BufferSize = 1024;
        /// <summary>
        /// Set once Dispose(bool) has run and exposed to subclasses through Disposed.
        /// </summary>
        private bool disposedField;

        private IntPtr messageDataPointer;
        /// <summary>
        /// Unmanaged buffer that SendMessage serializes into; allocated on first use by Reset,
        /// reused across sends, and released by Dispose or the finalizer, which reset it to
        /// IntPtr.Zero so a second release is skipped.
        /// </summary>
        internal IntPtr messageBufferPointer;
        /// <summary>
        /// Total message length: taken from the header word when reading, set to the number of
        /// bytes written when sending; Available is measured against it.
        /// </summary>
        private int messageBufferLength;
        /// <summary>
        /// Offset in the unmanaged buffer where the next Write call puts its bytes; Reset sets it
        /// back to 0.
        /// </summary>
        private int writePosition;
        /// <summary>
        /// Managed copy of the message bytes, filled either from a received pointer by
        /// AttachMessageBuffer or from the unmanaged buffer at the end of SendMessage; all Read
        /// methods and MessageBuffer work on it.
        /// </summary>
        private byte[] readBufferField;
        /// <summary>
        /// Offset in readBufferField of the next byte ReadByte returns; Seek moves it.
        /// </summary>
        private int readPosition;
        private int structurePosition;
        private CapiCommand commandField;
        private UInt16 messageNumberField;
        private byte subCommandField;
        private UInt16 appIDField;
        private int addressField;
        private UInt16 resultField;
        private bool waitingForConfirmation;
        /// <summary>
        /// Set under lock(this) by the ConfirmationMessage setter and cleared by Reset;
        /// WaitForConfirmation waits for it to become true.
        /// </summary>
        internal bool confirmationReceived;
        private ICapi applicationField;
        private CapiResults confirmationInfoField;
        private CapiMessage confirmationMessageField;

        internal CapiMessage() { }    

        /// <summary>
        /// Binds the message to the application and takes the command from the CommandAttribute of
        /// the concrete runtime type; inherit is false, so a type without its own attribute, such
        /// as a plain CapiMessage, keeps commandField at its default value.
        /// </summary>
        public CapiMessage(ICapi application)
        {
            this.AttachApplication(application);
            object[] attributes = this.GetType().GetCustomAttributes(typeof(CommandAttribute), false);
            if (attributes.Length > 0)
                this.commandField = (CapiCommand)((CommandAttribute)attributes[0]).Code;
        }

        /// <summary>
        /// Creates a message for the address of <paramref name="IndicationMessage"/>; a response
        /// carries its message number. A plain CapiMessage built from an indication is its response.
        /// </summary>
        public CapiMessage(ICapi application, CapiMessage IndicationMessage)
            : this(application)
        {
            // Copies the whole 32-bit address (controller, PLCI and NCCI parts) from the source
            // message, so the new message addresses the same connection.
            this.addressField = IndicationMessage.addressField;
            // When the attribute lookup left the command at None and the source is an indication,
            // ORing 0x0100 into the subcommand byte turns it into the response: 0x8202 (high byte
            // 0x82, IsIndication) becomes 0x8302 (high byte 0x83, IsResponse).
            if (this.commandField == CapiCommand.None && IndicationMessage.IsIndication)
                this.commandField = IndicationMessage.Command | (CapiCommand)0x0100;
            // A response carries the message number of the message it answers; requests get a
            // fresh number in SendMessage instead, so other kinds leave it alone.
            if (this.IsResponse)
                this.messageNumberField = IndicationMessage.MessageNumber;
        }

        /// <summary>
        /// This is the special version to create response messages
        /// derived from CAPI indications.
        /// </summary>
        /// <param name="application">the applicationID of the application</param>
        /// <param name="controller">the controller, the message should be send on</param>
        /// <param name="plci">the PLCI of the message (may be zero, if not needed)</param>
        /// <param name="ncci">the NCCI of the message (may be zero, if not needed)</param>
        public CapiMessage(ICapi application, byte controller, byte plci, UInt16 ncci)
            : this(application)
        {
            // Packs controller into bits 0-7, PLCI into bits 8-15 and NCCI from bit 16 up; e.g.
            // controller 1, PLCI 2, NCCI 3 gives 0x00030201.
            this.addressField = controller | (plci << 8) | (ncci << 16);
        }

        /// <summary>
        /// Builds a message from received bytes; since CapiMessage's own ReadMessageData reads
        /// nothing, only the header fields are filled.
        /// </summary>
        public CapiMessage(IntPtr messageData)
        {
            this.AttachMessageBuffer(messageData);
        }

        /// <summary>
        /// Frees the unmanaged send buffer when the message is collected without Dispose having
        /// been called.
        /// </summary>
        ~CapiMessage()
        {
            this.Dispose(false);
        }

        protected bool Disposed
        {
            get
            {
                return this.disposedField;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The buffer is already released, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases only unmanaged memory, so it does the same work whether called from Dispose or
        /// the finalizer; zeroing the pointer makes repeated calls harmless. Overrides must call
        /// this base method to free the send buffer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.messageBufferPointer != IntPtr.Zero)
                Marshal.FreeHGlobal(this.messageBufferPointer);
            this.messageBufferPointer = IntPtr.Zero;
            this.disposedField = true;
        }

        /// <summary>
        /// Copies the message that <paramref name="messageBuffer"/> points at and reads it.
        /// </summary>
        internal void AttachMessageBuffer(IntPtr messageBuffer)
        {
            // The first word of a message is its total length; casting through UInt16 keeps
            // lengths of 32768 and more positive, and exactly that many bytes are copied, so the
            // pointer must reference that much readable memory. A length of 0 gives an empty
            // array, and ReadMessage then throws IndexOutOfRangeException on its first read.
            this.readBufferField = new byte[(UInt16)Marshal.ReadInt16(messageBuffer)];
            Marshal.Copy(messageBuffer, this.readBufferField, 0, this.readBufferField.Length);
            // Parsing works on the managed copy that Marshal.Copy made, not on the pointer.
            this.ReadMessage();
        }

        internal void AttachApplication(ICapi application)
        {
            this.applicationField = application;
        }

        public bool IsRequest
        {
            get
            {
                // The command word holds the command in its low byte and the subcommand in its
                // high byte, the order SendMessage writes and ReadMessage reads, so shifting by 8
                // isolates the subcommand: 0x80 request, 0x81 confirmation, 0x82 indication, 0x83
                // response.
                return ((int)this.commandField >> 8) == 0x80;
            }
        }

        public bool IsConfirmation
        {
            get
            {
                return ((int)this.commandField >> 8) == 0x81;
            }
        }

        public bool IsIndication
        {
            get
            {
                return ((int)this.commandField >> 8) == 0x82;
            }
        }

        public bool IsResponse
        {
            get
            {
                return ((int)this.commandField >> 8) == 0x83;
            }
        }

        /// <summary>
        /// True once a confirmation has been stored through ConfirmationMessage since the last
        /// Reset.
        /// </summary>
        public bool IsConfirmed
        {
            get
            {
                return this.confirmationReceived;
            }
        }

        /// <summary>
        /// Prepares a new serialization: allocates the 1024-byte unmanaged buffer on first use only
        /// and keeps it for later sends, rewinds the write position, and clears the confirmation
        /// flag so a resent request waits for a new confirmation.
        /// </summary>
        protected void Reset()
        {
            if (this.messageBufferPointer == IntPtr.Zero)
                this.messageBufferPointer = Marshal.AllocHGlobal(BufferSize);
            this.writePosition = 0;
            this.messageBufferLength = 0;
            this.confirmationReceived = false;
        }

        /// <summary>
        /// Parses the header of the received message and then its parameters.
        /// </summary>
        protected void ReadMessage()
        {
            // A message built for sending has no bytes until SendMessage runs, so there is nothing
            // to parse.
            if (this.readBufferField == null)
                return;
            // The fixed 12-byte little-endian header follows: length word, application ID word,
            // command word (command low, subcommand high), message number word and address dword,
            // so parameter parsing starts at offset 12.
            this.readPosition = 0;
            this.messageBufferLength = this.ReadWord();
            this.appIDField = this.ReadWord();
            this.commandField = (CapiCommand)this.ReadWord();
            this.messageNumberField = this.ReadWord();
            this.addressField = this.ReadDWord();
            // Subclass hook that reads the parameters in the order its message defines, starting
            // at offset 12.
            this.ReadMessageData();
        }

        /// <summary>
        /// This method sends the CapiMessage using the ICapi interface.
        /// </summary>
        /// <returns>the CAPI_... error code</returns>

        public int SendMessage()
        {
            // Resetting before ICapi.SendMessage matters: a confirmation that arrives while the
            // send call is still running sets confirmationReceived after it was cleared, so
            // WaitForConfirmation still sees it.
            this.Reset();
            // Only requests take a new number from the application; other kinds keep the number
            // they were given, which for a response built from an indication is the indication's
            // number.
            if (this.IsRequest)
                this.messageNumberField = (UInt16)this.applicationField.NextMessageNumber;
            this.appIDField = (UInt16)this.applicationField.AppId;

            // Placeholder for the total length, known only after all parameters are written and
            // patched in at offset 0 below.
            this.WriteWord(0);
            this.WriteWord(this.appIDField);
            // Command byte first, then subcommand byte, giving the same little-endian word that
            // ReadMessage reads back with ReadWord.
            this.WriteByte((byte)this.commandField);
            this.WriteByte((byte)((int)this.commandField >> 8));
            this.WriteWord(this.messageNumberField);
            this.WriteDWord(this.addressField);
            // Subclass hook appends parameters after the header; a write past BufferSize throws
            // InvalidOperationException here, before anything is handed to the application.
            this.WriteMessageData();

            this.messageBufferLength = this.writePosition;
            // Patches the length word at offset 0; e.g. a message without parameters is 12 bytes,
            // so the buffer starts 0x0C 0x00.
            Marshal.WriteInt16(this.messageBufferPointer, (short)this.messageBufferLength);
            // Keeps a managed copy of the sent bytes so MessageBuffer and the Read methods also
            // work on outgoing messages.
            this.readBufferField = new byte[this.messageBufferLength];
            Marshal.Copy(this.messageBufferPointer, this.readBufferField, 0, this.messageBufferLength);

            // Returns the error code the application's SendMessage reports; the unmanaged buffer
            // stays owned by this message.
            return this.applicationField.SendMessage(this);
        }

        /// <summary>
        /// Waits up to <paramref name="timeout"/> milliseconds for the confirmation of this request.
        /// </summary>
        /// <returns>true when the confirmation has arrived</returns>
        public bool WaitForConfirmation(int timeout)
        {
            // The deadline is fixed once, so each wake-up waits only for what is left of the
            // timeout instead of restarting it.
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            lock (this)
            {
                // The flag is re-checked after every wake-up because Monitor.Wait returns on a
                // pulse or on its timeout; if the confirmation is already in, the method returns
                // true without waiting.
                while (!this.confirmationReceived)
                {
                    // Remaining milliseconds; e.g. with timeout 500 and a wake-up after 320 ms the
                    // next wait is about 180 ms. A timeout of 0 or less returns false at once
                    // unless the confirmation has already arrived.
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0)
                        return false;
                    // Monitor.Wait releases the lock while waiting, which lets the
                    // ConfirmationMessage setter take it and pulse.
                    Monitor.Wait(this, left);
                }
            }
            return true;
        }

        /// <summary>
        /// This property references the ICapi interface of the application
        /// for this CapiMessage.
        /// </summary>

        public ICapi Application
        {
            get
            {
                return this.applicationField;
            }
            set
            {
                this.applicationField = value;
            }
        }

        /// <summary>
        /// This property returns the result code of the command confirmation.
        /// </summary>

        public CapiResults ConfirmationInfo
        {
            get
            {
    return  this.confirmationInfoField ;
            }
        }

        public CapiMessage ConfirmationMessage
        {
            get
            {
                return this.confirmationMessageField;
            }
            // Stores the confirmation and extracts its Info under the same lock
            // WaitForConfirmation waits on, then wakes every waiter.
            internal set {
                lock (this)
                {
                    this.confirmationMessageField = value;
                    // A manufacturer confirmation counts as Ok without any parameter being read.
                    if (value.Command == CapiCommand.MANUFACTURER_CONF)
                        this.confirmationInfoField = CapiResults.Ok;
                    else
                        this.confirmationInfoField = (CapiResults)value.ReadWord(value.Command == CapiCommand.DATA_B3_CONF ? 14 : 12);
                    // The flag is set before PulseAll so woken waiters find it true when they
                    // re-check.
                    this.confirmationReceived = true;
                    Monitor.PulseAll(this);
                }
            }
        }

        /// <summary>
        /// This property returns the internal message buffer
        /// </summary>

        public byte[] MessageBuffer
        {
            get
            {
                // For a received message these are the copied bytes, for a sent one the bytes of
                // the last SendMessage, and null for a message that was neither.
                return this.readBufferField;
            }
        }

        #region Capi message header properties

        public int ApplicationID
        {
            get
            {
                return this.appIDField;
            }
        }

        public CapiCommand Command
        {
            get
            {
    return  commandField ;
            }
            set {
                commandField = value;
            }
        }

        public UInt16 MessageNumber
        {
            get
            {
                return this.messageNumberField;
            }
            internal set {
                this.messageNumberField = value;
            }
        }

        /// <summary>
        /// Total message length including the 12-byte header.
        /// </summary>
        public int Length
        {
            get
            {
                return this.messageBufferLength;
            }
        }

        public int Plci
        {
            get
            {
                // Low 16 bits of the address, i.e. the controller byte and PLCI byte together;
                // e.g. address 0x00030201 gives 0x0201.
                return this.addressField & 0xFFFF;
            }
            internal set
            {
                // Masking to 16 bits means setting it clears any NCCI part of the address.
                this.addressField = value & 0xFFFF;
            }
        }

        /// <summary>
        /// Returns and replaces the whole 32-bit address, including its controller and PLCI parts.
        /// </summary>
        public int Ncci
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        public int ControllerNumber
        {
            get
            {
                // Only the low 7 bits of the address; e.g. 0x00000281 gives 1.
                return this.addressField & 0x7F;
            }
            internal set
            {
                // Replaces just those 7 bits and keeps the rest; e.g. address 0x281 with value 5
                // becomes 0x285, and a value above 127 is cut to its low 7 bits.
                this.addressField = (this.addressField & ~0x7F) | (value & 0x7F);
            }
        }

        #endregion

        #region data stream functions

        /// <summary>
        /// Every write ends in WriteBytes or WriteStruct, so each shares the bounds check and needs
        /// the unmanaged buffer that Reset allocates.
        /// </summary>
        protected void WriteByte(byte val)
        {
            this.WriteBytes(new byte[] { val });
        }

        protected void WriteBytes(byte[] buffer)
        {
            // Checks the end of the write against the buffer size; e.g. at position 1020 a 6-byte
            // write would end at 1026 and throws, while a 4-byte write fills the buffer exactly.
            if (this.writePosition + buffer.Length > BufferSize)
                throw new InvalidOperationException("The message exceeds " + BufferSize + " bytes.");
            Marshal.Copy(buffer, 0, this.messageBufferPointer + this.writePosition, buffer.Length);
            this.writePosition += buffer.Length;
        }

        protected void WriteWord(UInt16 val)
        {
            // Little-endian: 0x1234 is written as 0x34 then 0x12.
            this.WriteBytes(new byte[] { (byte)val, (byte)(val >> 8) });
        }

        protected void WriteDWord(int val)
        {
            // Low word first, so the dword is little-endian as a whole.
            this.WriteWord((UInt16)val);
            this.WriteWord((UInt16)(val >> 16));
        }

        protected void WriteDWord(uint val)
        {
            // In an unchecked context the cast keeps the bit pattern, so values above
            // Int32.MaxValue are written unchanged.
            this.WriteDWord((int)val);
        }

        /// <summary>
        /// Writes an integer as the word that CAPI's parameters use.
        /// </summary>
        protected void WriteInt(int val)
        {
            // Only the low 16 bits survive; e.g. 70000 is written as 4464.
            this.WriteWord((UInt16)val);
        }

        protected void WriteLength(int length)
        {
            // The encoding of lengths and strings is left to DataStructure; its serialized bytes
            // are then copied into the message.
            DataStructure lengthField = new DataStructure();
            lengthField.WriteLength(length);
            this.WriteBytes(lengthField.ToArray());
        }

        protected void WriteString(string content, int length)
        {
            DataStructure text = new DataStructure();
            text.WriteString(content, length);
            this.WriteBytes(text.ToArray());
        }

        protected void WriteString(string content)
        {
            DataStructure text = new DataStructure();
            text.WriteString(content);
            this.WriteBytes(text.ToArray());
        }

        protected void WriteStruct(object val)
        {
            // Marshal.SizeOf of the boxed value gives its unmanaged layout size, which is
            // bounds-checked like WriteBytes before StructureToPtr writes it in place.
            int size = Marshal.SizeOf(val);
            if (this.writePosition + size > BufferSize)
                throw new InvalidOperationException("The message exceeds " + BufferSize + " bytes.");
            // fDeleteOld is false because the target bytes are raw buffer space, not a structure
            // marshaled there earlier.
            Marshal.StructureToPtr(val, this.messageBufferPointer + this.writePosition, false);
            this.writePosition += size;
        }

        protected void WriteStructure(DataStructure dataStructure)
        {
            // The bytes written come from a new DataStructure filled by its WriteStructure method,
            // so the framing around the content is whatever DataStructure produces.
            DataStructure structure = new DataStructure();
            structure.WriteStructure(dataStructure);
            this.WriteBytes(structure.ToArray());
        }

        /// <summary>
        /// The typed Write and Check wrappers add nothing beyond their parameter type; each goes
        /// through WriteStructure or CheckStructure.
        /// </summary>
        protected void WriteAdditionalInfo(AdditionalInfo additionalInfo)
        {
            this.WriteStructure(additionalInfo);
        }

        protected void WriteCalledPartyNumber(CalledPartyNumber calledPartyNumber)
        {
            this.WriteStructure(calledPartyNumber);
        }

        protected void WriteCallingPartyNumber(CallingPartyNumber callingPartyNumber)
        {
            this.WriteStructure(callingPartyNumber);
        }

        protected void WritePartySubAddress(PartySubAddress partySubAddress)
        {
            this.WriteStructure(partySubAddress);
        }

        /// <summary>
        /// Throws when <paramref name="value"/> cannot fit into a message.
        /// </summary>
        protected void CheckStructure(string name, DataStructure value)
        {
            // A null value passes; a non-null one may hold at most BufferSize - 15 = 1009 bytes,
            // so 1010 bytes throws ArgumentException naming the parameter.
            if (value != null && value.Count > BufferSize - 15)
                throw new ArgumentException("Structure '" + name + "' is too long: " + value.Count + " bytes", name);
        }

        protected void CheckAdditionalInfo(string name, AdditionalInfo value)
        {
            this.CheckStructure(name, value);
        }

        protected void CheckCalledPartyNumber(string name, CalledPartyNumber value)
        {
            this.CheckStructure(name, value);
        }

        protected void CheckCallingPartyNumber(string name, CallingPartyNumber value)
        {
            this.CheckStructure(name, value);
        }

        protected void CheckPartySubAddress(string name, PartySubAddress value)
        {
            this.CheckStructure(name, value);
        }

        /// <summary>
        /// A length is one byte unless that byte is 0xFF, in which case a little-endian word
        /// follows; e.g. 0x05 gives 5, and 0xFF 0x00 0x01 gives 256.
        /// </summary>
        protected int ReadLength()
        {
            int length = this.ReadByte();
            return length == 0xFF ? this.ReadWord() : length;
        }

        /// <summary>
        /// No range check; a position outside the buffer fails only on the next read.
        /// </summary>
        protected void Seek(int index)
        {
            this.readPosition = index;
        }

        /// <summary>
        /// Records the start of a structure in structurePosition and moves the read position there.
        /// </summary>
        protected void SeekStructure(int index)
        {
            this.structurePosition = index;
            this.Seek(index);
        }

        /// <summary>
        /// Reads the length prefix, wraps the next length bytes in a DataStructure and skips past
        /// them, so consecutive calls walk the parameters in order; a zero length gives an empty
        /// structure and advances nothing.
        /// </summary>
        protected DataStructure ReadStructure()
        {
            int length = this.ReadLength();
            DataStructure structure = new DataStructure(this.readBufferField, this.readPosition, length);
            this.readPosition += length;
            return structure;
        }

        public string ReadString(int length)
        {
            // Decodes exactly length bytes as ASCII from the current position, so bytes above 0x7F
            // become '?'; a range past the end throws ArgumentOutOfRangeException.
            string text = Encoding.ASCII.GetString(this.readBufferField, this.readPosition, length);
            this.readPosition += length;
            return text;
        }

        /// <summary>
        /// Reads the text of <paramref name="structure"/> from <paramref name="index"/> on.
        /// </summary>
        protected string ReadString(DataStructure structure, int index)
        {
            // Decodes the bytes structure.ToArray(index) returns; the message's own read position
            // does not move.
            return Encoding.ASCII.GetString(structure.ToArray(index));
        }

        /// <summary>
        /// Gets the received message, for its bytes not read yet.
        /// </summary>
        protected CapiMessage IncomingMessage
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets the number of bytes of the message not read yet.
        /// </summary>
        public int Available
        {
            get
            {
                // For a sent message the length is the number of bytes written, so after
                // SendMessage this counts the bytes of its copy not yet read.
                return this.messageBufferLength - this.readPosition;
            }
        }

        public byte ReadByte()
        {
            // Post-increment returns the byte at the current position and advances by one; past
            // the array's end it throws IndexOutOfRangeException.
            return this.readBufferField[this.readPosition++];
        }

        /// <summary>
        /// The positional overloads move the read position first, so later sequential reads
        /// continue right after the value.
        /// </summary>
        public byte ReadByte(int pos)
        {
            this.Seek(pos);
            return this.ReadByte();
        }

        public UInt16 ReadWord()
        {
            // C# evaluates the operands of | left to right, so the first byte read is the low
            // byte; swapping them would byte-swap every word.
            return (UInt16)(this.ReadByte() | (this.ReadByte() << 8));
        }

        public UInt16 ReadWord(int pos)
        {
            this.Seek(pos);
            return this.ReadWord();
        }

        public int ReadDWord()
        {
            // Low word first; the high word is shifted into bits 16-31 of an int, so a high word
            // of 0x8000 or more gives a negative result.
            return this.ReadWord() | (this.ReadWord() << 16);
        }

        public int ReadDWord(int pos)
        {
            this.Seek(pos);
            return this.ReadDWord();
        }

        #endregion

        /// <summary>
        /// Gives the message's own fields in one short line for logs; here its address.
        /// </summary>
        public virtual string GetAdditionalInformations()
        {
            // Picks the most specific non-zero part: bits from 16 up mean an NCCI, otherwise bits
            // from 8 up mean a PLCI, else only the controller; e.g. 0x00030201 logs as NCCI,
            // 0x00000201 as PLCI and 0x00000001 as Controller 1. Both hex forms show the whole
            // address with width 8.
            if ((this.addressField >> 16) != 0)
                return "NCCI 0x" + Helper.Convert.ToHex(this.addressField, 8);
            if ((this.addressField >> 8) != 0)
                return "PLCI 0x" + Helper.Convert.ToHex(this.addressField, 8);
            return "Controller " + this.ControllerNumber;
        }

        // this method should be overridden by classes representing specific messages
        protected virtual void ReadMessageData()
        {

        }

        /// <summary>
        /// The base versions read and write nothing, so a message without parameters is just its
        /// 12-byte header.
        /// </summary>
        protected virtual void WriteMessageData()
        {

        }
    }

    /// <summary>
    /// Confirmation whose only parameter is the Info word, read at offset 12 right after the
    /// header.
    /// </summary>
    [CommandAttribute(CapiCommand.ALERT_CONF)]
    public class CapiMessage_ALERT_CONF : CapiMessage
    {
        private CapiResults infoField;

        internal CapiMessage_ALERT_CONF() { }

        public CapiMessage_ALERT_CONF(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public CapiResults Info
        {
            get
            {
    return infoField;
            }
        }

        protected override void ReadMessageData()
        {
            this.infoField = (CapiResults)this.ReadWord();
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Info " + this.Info;
        }
    }

    /// <summary>
    /// Request whose only parameter is the additional info structure; the address comes from
    /// SourceMessage, and SendMessage assigns a new message number because it is a request.
    /// </summary>
    [CommandAttribute(CapiCommand.ALERT_REQ)]
    public class CapiMessage_ALERT_REQ : CapiMessage
    {
        private AdditionalInfo infoField;

        internal CapiMessage_ALERT_REQ() { }

        public CapiMessage_ALERT_REQ(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public AdditionalInfo AdditionalInfo
        {
            get
            {
                return infoField;
            }
            set {
                infoField = value;
            }
        }

        protected override void WriteMessageData()
        {
            this.WriteAdditionalInfo(this.infoField);
        }
    }

    /// <summary>
    /// Indication parsed as three length-prefixed structures in order: connected number, connected
    /// subaddress and low layer compatibility, each copied by ToArray into its typed wrapper.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_ACTIVE_IND)]
    public class CapiMessage_CONNECT_ACTIVE_IND : CapiMessage
    {
        private CallingPartyNumber connectedNumberField;
        private PartySubAddress ConnectedSubAddressField;
        private LowLayerCompatibility lowLayerCompatibilityField;

        internal CapiMessage_CONNECT_ACTIVE_IND() { }

        public CapiMessage_CONNECT_ACTIVE_IND(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public CallingPartyNumber ConnectedNumber
        {
            get
            {
                return connectedNumberField;
            }
        }

        public PartySubAddress ConnectedSubAddress
        {
            get
            {
                return ConnectedSubAddressField;
            }
        }

        public LowLayerCompatibility LowLayerCompatibility
        {
            get
            {
                return lowLayerCompatibilityField;
            }
        }

        protected override void ReadMessageData()
        {
            this.connectedNumberField = new CallingPartyNumber(this.ReadStructure().ToArray());
            this.ConnectedSubAddressField = new PartySubAddress(this.ReadStructure().ToArray());
            this.lowLayerCompatibilityField = new LowLayerCompatibility(this.ReadStructure().ToArray());
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Connected '" + this.connectedNumberField + "'";
        }
    }

    /// <summary>
    /// Response with no parameters: the base constructor copies the address and, since the
    /// attribute makes it a response, the indication's message number, so only the 12-byte header
    /// is sent.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_ACTIVE_RESP)]
    public class CapiMessage_CONNECT_ACTIVE_RESP : CapiMessage
    {
        internal CapiMessage_CONNECT_ACTIVE_RESP() { }
        
        public CapiMessage_CONNECT_ACTIVE_RESP(ICapi application, CapiMessage ind) : base(application, ind) { }
    }

    /// <summary>
    /// Indication whose only parameter is the NCPI structure, kept as a DataStructure and logged in
    /// hex.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_B3_ACTIVE_IND)]
    public class CapiMessage_CONNECT_B3_ACTIVE_IND : CapiMessage
    {
        private DataStructure ncpiField;

        internal CapiMessage_CONNECT_B3_ACTIVE_IND() { }

        public CapiMessage_CONNECT_B3_ACTIVE_IND(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public DataStructure Ncpi
        {
            get
            {
                return ncpiField;
            }
        }

        protected override void ReadMessageData()
        {
            this.ncpiField = this.ReadStructure();
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", NCPI " + this.ncpiField.ToHex();
        }
    }

    /// <summary>
    /// Header-only response answering the message passed in.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_B3_ACTIVE_RESP)]
    public class CapiMessage_CONNECT_B3_ACTIVE_RESP : CapiMessage
    {
        internal CapiMessage_CONNECT_B3_ACTIVE_RESP() { }
        
        public CapiMessage_CONNECT_B3_ACTIVE_RESP(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }
    }

    /// <summary>
    /// Confirmation carrying only the Info word after the header.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_B3_CONF)]
    public class CapiMessage_CONNECT_B3_CONF : CapiMessage
    {
        private CapiResults infoField;

        internal CapiMessage_CONNECT_B3_CONF() { }

        public CapiMessage_CONNECT_B3_CONF(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public CapiResults Info
        {
            get
            {
    return infoField;
            }
        }

        protected override void ReadMessageData()
        {
            this.infoField = (CapiResults)this.ReadWord();
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Info " + this.Info;
        }
    }

    /// <summary>
    /// Same layout as the B3 active indication: one NCPI structure after the header.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_B3_IND)]
    public class CapiMessage_CONNECT_B3_IND : CapiMessage
    {
        private DataStructure ncpiField;

        internal CapiMessage_CONNECT_B3_IND() { }

        public CapiMessage_CONNECT_B3_IND(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public DataStructure Ncpi
        {
            get
            {
                return ncpiField;
            }
        }

        protected override void ReadMessageData()
        {
            this.ncpiField = this.ReadStructure();
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", NCPI " + this.ncpiField.ToHex();
        }
    }

    /// <summary>
    /// Request whose single parameter is the NCPI structure set through Ncpi before SendMessage.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_B3_REQ)]
    public class CapiMessage_CONNECT_B3_REQ : CapiMessage
    {
        private DataStructure ncpiField;

        internal CapiMessage_CONNECT_B3_REQ() { }

        public CapiMessage_CONNECT_B3_REQ(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public DataStructure Ncpi
        {
            get
            {
                return ncpiField;
            }
            set {
                ncpiField = value;
            }
        }

        protected override void WriteMessageData()
        {
            this.WriteStructure(this.ncpiField);
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations();
        }
    }

    /// <summary>
    /// Response carrying a reject word followed by the NCPI structure.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_B3_RESP)]
    public class CapiMessage_CONNECT_B3_RESP : CapiMessage
    {
        private CapiReject rejectField;
        private DataStructure ncpiField;

        internal CapiMessage_CONNECT_B3_RESP() { }

        /// <summary>
        /// The reject value given here becomes the first parameter word in WriteMessageData.
        /// </summary>
        public CapiMessage_CONNECT_B3_RESP(ICapi Application, CapiMessage SourceMessage, CapiReject Reject) : base(Application, SourceMessage) { this.rejectField = Reject; }

        public CapiReject Reject
        {
            get
            {
    return rejectField;
            }
            set {
                rejectField = value;
            }
        }

        public DataStructure Ncpi
        {
            get
            {
                return ncpiField;
            }
            set {
                ncpiField = value;
            }
        }

        protected override void WriteMessageData()
        {
            // The word comes first, then the structure; swapping them would shift every byte after
            // the header.
            this.WriteWord((UInt16)this.rejectField);
            this.WriteStructure(this.ncpiField);
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Reject " + this.rejectField;
        }
    }

    /// <summary>
    /// Another NCPI-only indication, parsed and logged like the B3 active indication.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_B3_T90_ACTIVE_IND)]
    public class CapiMessage_CONNECT_B3_T90_ACTIVE_IND : CapiMessage
    {
        private DataStructure ncpiField;

        internal CapiMessage_CONNECT_B3_T90_ACTIVE_IND() { }

        public CapiMessage_CONNECT_B3_T90_ACTIVE_IND(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public DataStructure Ncpi
        {
            get
            {
                return ncpiField;
            }
        }

        protected override void ReadMessageData()
        {
            this.ncpiField = this.ReadStructure();
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", NCPI " + this.ncpiField.ToHex();
        }
    }

    [CommandAttribute(CapiCommand.CONNECT_B3_T90_ACTIVE_RESP)]
    public class CapiMessage_CONNECT_B3_T90_ACTIVE_RESP : CapiMessage
    {
        internal CapiMessage_CONNECT_B3_T90_ACTIVE_RESP() { }

        public CapiMessage_CONNECT_B3_T90_ACTIVE_RESP(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }
    }

    /// <summary>
    /// Confirmation whose Info word is kept in ResultField and exposed as Info.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_CONF)]
    public class CapiMessage_CONNECT_CONF : CapiMessage
    {
        private CapiResults ResultField;

        internal CapiMessage_CONNECT_CONF() { }

        public CapiMessage_CONNECT_CONF(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public CapiResults Info
        {
            get
            {
    return ResultField;
            }
        }

        protected override void ReadMessageData()
        {
            this.ResultField = (CapiResults)this.ReadWord();
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Info " + this.Info;
        }
    }

    /// <summary>
    /// Incoming call indication, parsed as the CIP word followed by nine length-prefixed
    /// structures.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_IND)]
    public class CapiMessage_CONNECT_IND : CapiMessage
    {
        private CIPValue cipValueField;
        private CalledPartyNumber calledPartyNumberField;
        private PartySubAddress calledPartySubAddressField;
        private CallingPartyNumber callingPartyNumberField;
        private PartySubAddress callingPartySubAddressField;
        private CallingPartyNumber SecondCallingPartyNumberField;
        private BearerCapability bearerCapabilityField;
        private AdditionalInfo additionalInfoField;
        private LowLayerCompatibility lowLayerCompatibilityField;
        private LowLayerCompatibility highLayerCompatibilityField;

        internal CapiMessage_CONNECT_IND() { }

        public CapiMessage_CONNECT_IND(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public CIPValue CipValue
        {
            get
            {
    return cipValueField;
            }
        }

        public CalledPartyNumber CalledPartyNumber
        {
            get
            {
                return calledPartyNumberField;
            }
        }

        public PartySubAddress CalledPartySubAddress
        {
            get
            {
                return calledPartySubAddressField;
            }
        }

        public CallingPartyNumber CallingPartyNumber
        {
            get
            {
                return callingPartyNumberField;
            }
        }

        public PartySubAddress CallingPartySubAddress
        {
            get
            {
                return callingPartySubAddressField;
            }
        }

        public CallingPartyNumber SecondCallingPartyNumber
        {
            get
            {
                return SecondCallingPartyNumberField;
            }
        }

        public BearerCapability BearerCapability
        {
            get
            {
                return bearerCapabilityField;
            }
        }

        public AdditionalInfo AdditionalInfo
        {
            get
            {
                return additionalInfoField;
            }
        }

        public LowLayerCompatibility LowLayerCompatibility
        {
            get
            {
                return lowLayerCompatibilityField;
            }
        }

        public LowLayerCompatibility HighLayerCompatibility
        {
            get
            {
                return highLayerCompatibilityField;
            }
        }

        /// <summary>
        /// Order matters because ReadStructure walks the buffer: called number, calling number,
        /// called subaddress, calling subaddress, bearer capability, low and high layer
        /// compatibility, additional info, and the second calling party number last. Each is copied
        /// by ToArray into its wrapper; the high layer one is held in a LowLayerCompatibility
        /// object.
        /// </summary>
        protected override void ReadMessageData()
        {
            this.cipValueField = (CIPValue)this.ReadWord();
            this.calledPartyNumberField = new CalledPartyNumber(this.ReadStructure().ToArray());
            this.callingPartyNumberField = new CallingPartyNumber(this.ReadStructure().ToArray());
            this.calledPartySubAddressField = new PartySubAddress(this.ReadStructure().ToArray());
            this.callingPartySubAddressField = new PartySubAddress(this.ReadStructure().ToArray());
            this.bearerCapabilityField = new BearerCapability(this.ReadStructure().ToArray());
            this.lowLayerCompatibilityField = new LowLayerCompatibility(this.ReadStructure().ToArray());
            this.highLayerCompatibilityField = new LowLayerCompatibility(this.ReadStructure().ToArray());
            this.additionalInfoField = new AdditionalInfo(this.ReadStructure().ToArray());
            this.SecondCallingPartyNumberField = new CallingPartyNumber(this.ReadStructure().ToArray());
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", CIP " + this.cipValueField + ", Called '" + this.calledPartyNumberField + "', Calling '" + this.callingPartyNumberField + "'";
        }
    }

    /// <summary>
    /// Outgoing call request; ReadMessageData and WriteMessageData share one parameter order, with
    /// B protocol between the subaddresses and bearer capability.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_REQ)]
    public class CapiMessage_CONNECT_REQ : CapiMessage
    {
        private BProtocol bProtocolField;
        private CIPValue cipValueField;
        private CalledPartyNumber calledPartyNumberField;
        private PartySubAddress calledPartySubAddressField;
        private CallingPartyNumber callingPartyNumberField;
        private PartySubAddress callingPartySubAddressField;
        private CallingPartyNumber SecondCallingPartyNumberField;
        private BearerCapability bearerCapabilityField;
        private AdditionalInfo additionalInfoField;
        private LowLayerCompatibility lowLayerCompatibilityField;
        private LowLayerCompatibility highLayerCompatibilityField;

        internal CapiMessage_CONNECT_REQ() { }

        /// <summary>
        /// Sets only the controller bits of the address, the CIP value and the two numbers; every
        /// other structure stays null until set through its property.
        /// </summary>
        public CapiMessage_CONNECT_REQ(ICapi Application, int controllerNumber, string calledPartyNumber, string callingPartyNumber, CIPValue cipValue)
            : base(Application)
        {
            // The internal ControllerNumber setter keeps the value's low 7 bits, so e.g. 1 on a
            // fresh message gives address 0x00000001.
            this.ControllerNumber = controllerNumber;
            this.calledPartyNumberField = new CalledPartyNumber();
            this.calledPartyNumberField.Number = calledPartyNumber;
            this.callingPartyNumberField = new CallingPartyNumber();
            this.callingPartyNumberField.Number = callingPartyNumber;
            this.cipValueField = cipValue;
        }

        public BProtocol BProtocol
        {
            get
            {
                return bProtocolField;
            }
            set {
                bProtocolField = value;
            }
        }

        public CIPValue CipValue
        {
            get
            {
    return cipValueField;
            }
            set
            {
                cipValueField = value;
            }
        }

        public CalledPartyNumber CalledPartyNumber
        {
            get
            {
                return calledPartyNumberField;
            }
            set {
                calledPartyNumberField = value;
            }
        }

        public PartySubAddress CalledPartySubAddress
        {
            get
            {
                return calledPartySubAddressField;
            }
            set {
                calledPartySubAddressField = value;
            }
        }

        public CallingPartyNumber CallingPartyNumber
        {
            get
            {
                return callingPartyNumberField;
            }
            set {
                callingPartyNumberField = value;
            }
        }

        public PartySubAddress CallingPartySubAddress
        {
            get
            {
                return callingPartySubAddressField;
            }
            set {
                callingPartySubAddressField = value;
            }
        }

        public CallingPartyNumber SecondCallingPartyNumber
        {
            get
            {
                return SecondCallingPartyNumberField;
            }
            set {
                SecondCallingPartyNumberField = value;
            }
        }

        public BearerCapability BearerCapability
        {
            get
            {
                return bearerCapabilityField;
            }
            set
            {
                bearerCapabilityField = value;
            }
        }

        public AdditionalInfo AdditionalInfo
        {
            get
            {
                return additionalInfoField;
            }
            set {
                additionalInfoField = value;
            }
        }

        public LowLayerCompatibility LowLayerCompatibility
        {
            get
            {
                return lowLayerCompatibilityField;
            }
            set {
                lowLayerCompatibilityField = value;
            }
        }

        public LowLayerCompatibility HighLayerCompatibility
        {
            get
            {
                return highLayerCompatibilityField;
            }
            set {
                highLayerCompatibilityField = value;
            }
        }

        /// <summary>
        /// Reads the parameters in the order WriteMessageData writes them, so a serialized request
        /// parses back into the same fields.
        /// </summary>
        protected override void ReadMessageData()
        {
            this.cipValueField = (CIPValue)this.ReadWord();
            this.calledPartyNumberField = new CalledPartyNumber(this.ReadStructure().ToArray());
            this.callingPartyNumberField = new CallingPartyNumber(this.ReadStructure().ToArray());
            this.calledPartySubAddressField = new PartySubAddress(this.ReadStructure().ToArray());
            this.callingPartySubAddressField = new PartySubAddress(this.ReadStructure().ToArray());
            this.bProtocolField = new BProtocol(this.ReadStructure().ToArray());
            this.bearerCapabilityField = new BearerCapability(this.ReadStructure().ToArray());
            this.lowLayerCompatibilityField = new LowLayerCompatibility(this.ReadStructure().ToArray());
            this.highLayerCompatibilityField = new LowLayerCompatibility(this.ReadStructure().ToArray());
            this.additionalInfoField = new AdditionalInfo(this.ReadStructure().ToArray());
        }

        /// <summary>
        /// Parameters follow the header in this fixed order; a change here has to be made in
        /// ReadMessageData too.
        /// </summary>
        protected override void WriteMessageData()
        {
            this.WriteWord((UInt16)this.cipValueField);
            this.WriteCalledPartyNumber(this.calledPartyNumberField);
            this.WriteCallingPartyNumber(this.callingPartyNumberField);
            this.WritePartySubAddress(this.calledPartySubAddressField);
            this.WritePartySubAddress(this.callingPartySubAddressField);
            this.WriteStructure(this.bProtocolField);
            this.WriteStructure(this.bearerCapabilityField);
            this.WriteStructure(this.lowLayerCompatibilityField);
            this.WriteStructure(this.highLayerCompatibilityField);
            this.WriteAdditionalInfo(this.additionalInfoField);
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", CIP " + this.cipValueField + ", Called '" + this.calledPartyNumberField + "', Calling '" + this.callingPartyNumberField + "'";
        }
    }

    /// <summary>
    /// Response to an incoming call: the base constructor copies address and message number from
    /// the indication, and the reject value is kept for WriteMessageData.
    /// </summary>
    [CommandAttribute(CapiCommand.CONNECT_RESP)]
    public class CapiMessage_CONNECT_RESP : CapiMessage
    {
        private CapiReject rejectField;
        private BProtocol bProtocolField;
        private CalledPartyNumber connectedNumberField;
        private PartySubAddress connectedSubaddressField;
        private LowLayerCompatibility lowLayerCompatibilityField;
        private AdditionalInfo additionalInfoField;

        internal CapiMessage_CONNECT_RESP() { }

        public CapiMessage_CONNECT_RESP(ICapi application, CapiMessage CONNECT_IND_MSG, CapiReject Reject) 
            : base(application, CONNECT_IND_MSG) { this.rejectField = Reject; }

        public CapiReject Reject
        {
            get
            {
    return rejectField;
            }
            set {
                rejectField = value;
            }
        }

        public BProtocol BProtocol
        {
            get
            {
                return bProtocolField;
            }
            set {
                bProtocolField = value;
            }
        }

        public CalledPartyNumber ConnectedNumber
        {
            get
            {
                return connectedNumberField;
            }
            set {
                connectedNumberField = value;
            }
        }

        public PartySubAddress ConnectedSubaddress
        {
            get
            {
                return connectedSubaddressField;
            }
            set {
                connectedSubaddressField = value;
            }
        }

        public LowLayerCompatibility LowLayerCompatibility
        {
            get
            {
                return lowLayerCompatibilityField;
            }
            set {
                lowLayerCompatibilityField = value;
            }
        }

        public AdditionalInfo AdditionalInfo
        {
            get
            {
                return additionalInfoField;
            }
            set {
                additionalInfoField = value;
            }
        }

        protected override void WriteMessageData()
        {
            // Reject word first, then B protocol, connected number, connected subaddress, low
            // layer compatibility and additional info, in that order.
            this.WriteWord((UInt16)this.rejectField);
            this.WriteStructure(this.bProtocolField);
            this.WriteCalledPartyNumber(this.connectedNumberField);
            this.WritePartySubAddress(this.connectedSubaddressField);
            this.WriteStructure(this.lowLayerCompatibilityField);
            this.WriteAdditionalInfo(this.additionalInfoField);
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Reject " + this.rejectField;
        }
    }

    /// <summary>
    /// Confirmation of a data block: a data handle word at offset 12 and Info at 14, which is why
    /// the ConfirmationMessage setter reads Info at 14 for this command.
    /// </summary>
    [CommandAttribute(CapiCommand.DATA_B3_CONF)]
    public class CapiMessage_DATA_B3_CONF : CapiMessage
    {
        private int dataHandleField;
        private CapiResults infoField;

        internal CapiMessage_DATA_B3_CONF() { }

        public CapiMessage_DATA_B3_CONF(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public int DataHandle
        {
            get
            {
                return dataHandleField;
            }
        }

        public CapiResults Info
        {
            get
            {
    return infoField;
            }
        }

        protected override void ReadMessageData()
        {
            this.dataHandleField = this.ReadWord();
            this.infoField = (CapiResults)this.ReadWord();
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Handle " + this.dataHandleField + ", Info " + this.infoField;
        }
    }

    /// <summary>
    /// Incoming data block: the message carries a pointer to the data instead of the data, and
    /// ReadMessageData copies DataLength bytes from it into Data.
    /// </summary>
    [CommandAttribute(CapiCommand.DATA_B3_IND)]
    public class CapiMessage_DATA_B3_IND : CapiMessage
    {
        public byte[] Data;

        public int DataLength;

        public int DataHandle;

        public int DataFlags;

        internal CapiMessage_DATA_B3_IND() { }

        public CapiMessage_DATA_B3_IND(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        protected override void ReadMessageData()
        {
            // 32-bit data pointer field, used only when the process has 4-byte pointers.
            int data = this.ReadDWord();
            this.DataLength = this.ReadWord();
            this.DataHandle = this.ReadWord();
            this.DataFlags = this.ReadWord();
            // The 64-bit pointer follows the flags only in messages of at least 30 bytes (12
            // header + 4 + 2 + 2 + 2 + 8); the low dword is cast to uint so its sign bit does not
            // spread into the high half, e.g. low 0xFFFFFFFF stays 0x00000000FFFFFFFF before the
            // high dword is ORed in. Shorter messages give 0.
            long data64 = this.Length >= 30 ? (uint)this.ReadDWord() | ((long)this.ReadDWord() << 32) : 0;
            // The field used matches the process: 8-byte pointers take the 64-bit field, 4-byte
            // ones the 32-bit field.
            IntPtr dataPointer = IntPtr.Size == 8 ? new IntPtr(data64) : new IntPtr(data);
            // Data always gets DataLength bytes; it is filled from the pointer only when the
            // pointer is non-zero, otherwise it keeps its zero-initialized contents.
            this.Data = new byte[this.DataLength];
            if (dataPointer != IntPtr.Zero)
                Marshal.Copy(dataPointer, this.Data, 0, this.DataLength);
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Length " + this.DataLength + ", Handle " + this.DataHandle;
        }
    }

    /// <summary>
    /// Outgoing data block: the message sends a pointer to unmanaged memory that WriteData fills
    /// and this message owns.
    /// </summary>
    [CommandAttribute(CapiCommand.DATA_B3_REQ)]
    public class CapiMessage_DATA_B3_REQ : CapiMessage
    {
        /// <summary>
        /// Unmanaged copy of the block; each WriteData call frees and replaces it, and Dispose
        /// frees it.
        /// </summary>
        private IntPtr dataBufferPointer;

        public int DataLength;

        public int DataHandle;

        public B3DataFlags DataFlags;

        internal CapiMessage_DATA_B3_REQ() { }

        public CapiMessage_DATA_B3_REQ(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        /// <summary>
        /// Copies the bytes of <paramref name="data"/> from <paramref name="index"/> on, at most a
        /// B3 data block (2048 bytes), into memory this message points at.
        /// </summary>
        /// <returns>the number of bytes written</returns>
        public int WriteData(byte[] data, int index, int dataHandle, B3DataFlags flags)
        {
            // Freeing the previous block first means a second WriteData on the same message
            // replaces the data and invalidates the old pointer.
            if (this.dataBufferPointer != IntPtr.Zero)
                Marshal.FreeHGlobal(this.dataBufferPointer);
            // At most 2048 bytes per call; e.g. 5000 bytes from index 4096 gives 904, from index 0
            // gives 2048, and the return value lets the caller advance index for the next block.
            this.DataLength = Math.Min(data.Length - index, 2048);
            // Allocates at least one byte, so an empty block still gets its own allocation.
            this.dataBufferPointer = Marshal.AllocHGlobal(Math.Max(this.DataLength, 1));
            Marshal.Copy(data, index, this.dataBufferPointer, this.DataLength);
            this.DataHandle = dataHandle;
            this.DataFlags = flags;
            return this.DataLength;
        }

        public int WriteData(byte[] data, int dataHandle, B3DataFlags flags)
        {
            return this.WriteData(data, 0, dataHandle, flags);
        }

        /// <summary>
        /// Frees the data block, then lets the base release the send buffer; zeroing the pointer
        /// keeps a second call from freeing it again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.dataBufferPointer != IntPtr.Zero)
                Marshal.FreeHGlobal(this.dataBufferPointer);
            this.dataBufferPointer = IntPtr.Zero;
            base.Dispose(disposing);
        }

        public override string GetAdditionalInformations()
        {
            return base.GetAdditionalInformations() + ", Length " + this.DataLength + ", Handle " + this.DataHandle;
        }

        /// <summary>
        /// Layout mirrors the data indication: 32-bit pointer, length, handle, flags and 64-bit
        /// pointer, 22 bytes after the header for a 30-byte message.
        /// </summary>
        protected override void WriteMessageData()
        {
            // In a 64-bit process the 32-bit field is 0 and the pointer goes in the 64-bit field;
            // in a 32-bit process it is the other way round.
            long data64 = IntPtr.Size == 8 ? this.dataBufferPointer.ToInt64() : 0;
            this.WriteDWord(IntPtr.Size == 8 ? 0 : this.dataBufferPointer.ToInt32());
            // After WriteData, DataLength is at most 2048, so the 16-bit cast keeps it whole.
            this.WriteWord((UInt16)this.DataLength);
            this.WriteWord((UInt16)this.DataHandle);
            this.WriteWord((UInt16)this.DataFlags);
            // Low dword first, then high, giving the little-endian 64-bit value.
            this.WriteDWord((int)data64);
            this.WriteDWord((int)(data64 >> 32));
        }
    }
}
