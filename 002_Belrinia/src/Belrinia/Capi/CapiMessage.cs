using System;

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
        internal const int BufferSize = 1024;
        private bool disposedField;

        private IntPtr messageDataPointer;
        private IntPtr messageBufferPointer;
        private int messageBufferLength;
        private int writePosition;
        private byte[] readBufferField;
        private int readPosition;
        private int structurePosition;
        private CapiCommand commandField;
        private UInt16 messageNumberField;
        private byte subCommandField;
        private byte appIDField;
        private UInt16 resultField;
        private bool waitingForConfirmation;
        internal bool confirmationReceived;
        private ICapi applicationField;
        private CapiResults confirmationInfoField;
        private CapiMessage confirmationMessageField;

        internal CapiMessage() { }    

        public CapiMessage(ICapi application)
        {
           
        }

        public CapiMessage(ICapi application, CapiMessage IndicationMessage)
        {
            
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
        {
            
        }

        public CapiMessage(IntPtr messageData)
        {
            
        }

        protected bool Disposed
        {
            get
            {
                return true;
            }
        }

        public void Dispose()
        {
            
        }

        protected virtual void Dispose(bool disposing)
        {
            
        }

        internal void AttachMessageBuffer(IntPtr messageBuffer)
        {
            
        }

        internal void AttachApplication(ICapi application)
        {
            
        }

        public bool IsRequest
        {
            get
            {
    return true;
            }
        }

        public bool IsConfirmation
        {
            get
            {
    return true;
            }
        }

        public bool IsIndication
        {
            get
            {
    return true;
            }
        }

        public bool IsResponse
        {
            get
            {
    return true;
            }
        }

        public bool IsConfirmed
        {
            get
            {
                return true;
            }
        }

        protected void Reset()
        {
            
        }

        /// <summary>
        /// This method sends the CapiMessage using the ICapi interface.
        /// </summary>
        /// <returns>the CAPI_... error code</returns>

        public int SendMessage()
        {
    return 0;
        }

        public bool WaitForConfirmation(int timeout)
        {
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
    return null;
            }
            set
            {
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
                return null;
            }
            internal set {
            }
        }

        /// <summary>
        /// This property returns the internal message buffer
        /// </summary>

        public byte[] MessageBuffer
        {
            get
            {
    return null;
            }
        }

        #region Capi message header properties

        public int ApplicationID
        {
            get
            {
    return 0;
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
    return 0;
            }
            internal set {
            }
        }

        public int Length
        {
            get
            {
    return 0;
            }
        }

        public int Plci
        {
            get
            {
    return 0;
            }
            internal set
            {
                
            }
        }

        public int Ncci
        {
            get
            {
    return 0;
            }
            set
            {
                
            }
        }

        public int ControllerNumber
        {
            get
            {
    return 0;
            }
            internal set
            {
                
            }
        }

        #endregion

        #region data stream functions

        protected void WriteByte(byte val)
        {
            
        }

        protected void WriteBytes(byte[] buffer)
        {
            
        }

        protected void WriteWord(UInt16 val)
        {
            
        }

        protected void WriteDWord(int val)
        {
            
        }

        protected void WriteLength(int length)
        {
            
        }

        protected void WriteString(string content, int length)
        {
            
        }

        protected void WriteString(string content)
        {
            
        }

        protected void WriteStruct(object val)
        {
            
        }

        protected void WriteStructure(DataStructure dataStructure)
        {
            
        }

        protected int ReadLength()
        {
    return 0;
        }

        protected void Seek(int index)
        {
            
        }

        protected void SeekStructure(int index)
        {
            
        }

        protected byte[] ReadStructure()
        {
    return null;
        }

        public string ReadString(int length)
        {
    return "";
        }

        public byte ReadByte()
        {
    return 0;
        }

        public byte ReadByte(int pos)
        {
    return 0;
        }

        public UInt16 ReadWord()
        {
    return 0;
        }

        public UInt16 ReadWord(int pos)
        {
    return 0;
        }

        public int ReadDWord()
        {
    return 0;
        }

        public int ReadDWord(int pos)
        {
    return 0;
        }

        #endregion

        public virtual string GetAdditionalInformations()
        {
    return "";
        }

        // this method should be overridden by classes representing specific messages
        protected virtual void ReadMessageData()
        {

        }

        protected virtual void WriteMessageData()
        {

        }
    }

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

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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
    return null;
            }
            set {
            }
        }

        protected override void WriteMessageData()
        {

        }
    }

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
    return null;
            }
        }

        public PartySubAddress ConnectedSubAddress
        {
            get
            {
    return null;
            }
        }

        public LowLayerCompatibility LowLayerCompatibility
        {
            get
            {
    return null;
            }
        }

        protected override void ReadMessageData()
        {

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

    [CommandAttribute(CapiCommand.CONNECT_ACTIVE_RESP)]
    public class CapiMessage_CONNECT_ACTIVE_RESP : CapiMessage
    {
        internal CapiMessage_CONNECT_ACTIVE_RESP() { }
        
        public CapiMessage_CONNECT_ACTIVE_RESP(ICapi application, CapiMessage ind) : base(application, ind) { }
    }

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
    return null;
            }
        }

        protected override void ReadMessageData()
        {

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

    [CommandAttribute(CapiCommand.CONNECT_B3_ACTIVE_RESP)]
    public class CapiMessage_CONNECT_B3_ACTIVE_RESP : CapiMessage
    {
        internal CapiMessage_CONNECT_B3_ACTIVE_RESP() { }
        
        public CapiMessage_CONNECT_B3_ACTIVE_RESP(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }
    }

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

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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
    return null;
            }
        }

        protected override void ReadMessageData()
        {

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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
    return null;
            }
            set {
            }
        }

        protected override void WriteMessageData()
        {

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

    [CommandAttribute(CapiCommand.CONNECT_B3_RESP)]
    public class CapiMessage_CONNECT_B3_RESP : CapiMessage
    {
        private CapiReject rejectField;
        private DataStructure ncpiField;

        internal CapiMessage_CONNECT_B3_RESP() { }

        public CapiMessage_CONNECT_B3_RESP(ICapi Application, CapiMessage SourceMessage, CapiReject Reject) : base(Application, SourceMessage) { }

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
    return null;
            }
            set {
            }
        }

        protected override void WriteMessageData()
        {

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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
    return null;
            }
        }

        protected override void ReadMessageData()
        {

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

    [CommandAttribute(CapiCommand.CONNECT_B3_T90_ACTIVE_RESP)]
    public class CapiMessage_CONNECT_B3_T90_ACTIVE_RESP : CapiMessage
    {
        internal CapiMessage_CONNECT_B3_T90_ACTIVE_RESP() { }

        public CapiMessage_CONNECT_B3_T90_ACTIVE_RESP(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }
    }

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

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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
    return null;
            }
        }

        public PartySubAddress CalledPartySubAddress
        {
            get
            {
    return null;
            }
        }

        public CallingPartyNumber CallingPartyNumber
        {
            get
            {
    return null;
            }
        }

        public PartySubAddress CallingPartySubAddress
        {
            get
            {
    return null;
            }
        }

        public CallingPartyNumber SecondCallingPartyNumber
        {
            get
            {
    return null;
            }
        }

        public BearerCapability BearerCapability
        {
            get
            {
    return null;
            }
        }

        public AdditionalInfo AdditionalInfo
        {
            get
            {
    return null;
            }
        }

        public LowLayerCompatibility LowLayerCompatibility
        {
            get
            {
    return null;
            }
        }

        public LowLayerCompatibility HighLayerCompatibility
        {
            get
            {
    return null;
            }
        }

        protected override void ReadMessageData()
        {

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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

        public CapiMessage_CONNECT_REQ(ICapi Application, int controllerNumber, string calledPartyNumber, string callingPartyNumber, CIPValue cipValue)
        {

        }

        public BProtocol BProtocol
        {
            get
            {
    return null;
            }
            set {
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
                WriteWord((byte) value);
            }
        }

        public CalledPartyNumber CalledPartyNumber
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public PartySubAddress CalledPartySubAddress
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public CallingPartyNumber CallingPartyNumber
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public PartySubAddress CallingPartySubAddress
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public CallingPartyNumber SecondCallingPartyNumber
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public BearerCapability BearerCapability
        {
            get
            {
    return null;
            }
            set
            {
            }
        }

        public AdditionalInfo AdditionalInfo
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public LowLayerCompatibility LowLayerCompatibility
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public LowLayerCompatibility HighLayerCompatibility
        {
            get
            {
    return null;
            }
            set {
            }
        }

        protected override void ReadMessageData()
        {

        }

        protected override void WriteMessageData()
        {

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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
            : base(application, CONNECT_IND_MSG) { }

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
    return null;
            }
            set {
            }
        }

        public CalledPartyNumber ConnectedNumber
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public PartySubAddress ConnectedSubaddress
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public LowLayerCompatibility LowLayerCompatibility
        {
            get
            {
    return null;
            }
            set {
            }
        }

        public AdditionalInfo AdditionalInfo
        {
            get
            {
    return null;
            }
            set {
            }
        }

        protected override void WriteMessageData()
        {
        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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
    return 0;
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

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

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

        }

        public override string GetAdditionalInformations()
        {
    return "";
        }
    }

    [CommandAttribute(CapiCommand.DATA_B3_REQ)]
    public class CapiMessage_DATA_B3_REQ : CapiMessage
    {
        private IntPtr dataBufferPointer;

        public int DataLength;

        public int DataHandle;

        public B3DataFlags DataFlags;

        internal CapiMessage_DATA_B3_REQ() { }

        public CapiMessage_DATA_B3_REQ(ICapi Application, CapiMessage SourceMessage) : base(Application, SourceMessage) { }

        public int WriteData(byte[] data, int index, int dataHandle, B3DataFlags flags)
        {
    return 0;
        }

        public int WriteData(byte[] data, int dataHandle, B3DataFlags flags)
        {
    return 0;
        }

        public override string GetAdditionalInformations()
        {
    return "";
        }

        protected override void WriteMessageData()
        {

        }
    }
}
