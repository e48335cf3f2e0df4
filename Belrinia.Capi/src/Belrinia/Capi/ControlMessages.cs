/*
 * Defines one message class per CAPI command for the disconnect, facility, info, listen,
 * manufacturer and reset exchanges, plus DATA_B3_RESP, and each class carries a CommandAttribute
 * naming its command. Many constructors take an application and a source message, pass both to the
 * base constructor and then call ReadMessage. The ReadMessageData overrides pull fields in wire
 * order with ReadWord, ReadDWord, ReadStructure and ReadString. Classes the application fills in
 * expose setters that run base checks or element limits before storing, and their WriteMessageData
 * overrides emit the fields in a fixed order. GetAdditionalInformations appends each message's key
 * fields to the base text.
 */
namespace Belrinia.Capi
{
	using System;

	using Attributes;
	using Belrinia.Capi.Enumerations;
	using Belrinia.Capi.Structures;

	/// <summary>
	/// Response message to acknowledge the receipt of a DATA_B3_IND.
	/// </summary>
	[CommandAttribute(CapiCommand.DATA_B3_RESP)]
	public class CapiMessage_DATA_B3_RESP: CapiMessage
    {

		/// <summary>
		/// Internal parameterless constructor that only runs the base constructor, so every field
		/// keeps its default until it is assigned.
		/// </summary>
		internal CapiMessage_DATA_B3_RESP()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_DATA_B3_RESP( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            // ReadMessage runs during construction, but this class overrides only
            // WriteMessageData, so no field of its own is decoded and DataHandle stays zero until
            // it is set.
            this.ReadMessage();
        }
		#endregion

		/// <summary>
		/// The only payload value of this response; WriteMessageData emits it with WriteInt and
		/// nothing follows it.
		/// </summary>
		private Int32 _dataHandle;

		#region Properties
		public Int32 DataHandle { get { return this._dataHandle; } set { this._dataHandle = value; } }
		#endregion
		#region Message Reading/Writing


		protected override void WriteMessageData()
		{
            this.WriteInt(this._dataHandle);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			// Appends the handle to the base text; with DataHandle set to 7 the result ends in ",
			// Handle 7".
			return base.GetAdditionalInformations() + ", Handle " + this._dataHandle;
		}

	}

	/// <summary>
	/// Response message to inform the application about the consequences of a
	/// DISCONNECT_B3_REQ.
	/// </summary>
	[CommandAttribute(CapiCommand.DISCONNECT_B3_CONF)]
	public class CapiMessage_DISCONNECT_B3_CONF: CapiMessage
    {

		internal CapiMessage_DISCONNECT_B3_CONF()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_DISCONNECT_B3_CONF( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            // Decoding is triggered from the constructor, and Info has no setter, so its value
            // comes only from the source message.
            this.ReadMessage();
        }
		#endregion

		private CapiResults _info;
		#region Properties
		public CapiResults Info	{ get { return this._info; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The word is cast directly to CapiResults; a value with no named member still casts
			// and prints as its number in GetAdditionalInformations.
			this._info = ( CapiResults)this.ReadWord();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Info " + this._info;
		}

	}

	/// <summary>
	/// Indication message to inform the application about the release of a B3
	/// protocol.
	/// </summary>
	[CommandAttribute(CapiCommand.DISCONNECT_B3_IND)]
	public class CapiMessage_DISCONNECT_B3_IND: CapiMessage
    {

		internal CapiMessage_DISCONNECT_B3_IND()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_DISCONNECT_B3_IND( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private CapiResults _reasonB3;
		/// <summary>
		/// NCPI block kept as a raw DataStructure; its contents are not interpreted in this class.
		/// </summary>
		private DataStructure _ncpi;
		#region Properties
		public CapiResults ReasonB3	{ get { return this._reasonB3; } }
		public DataStructure Ncpi	{ get { return this._ncpi; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The reason word precedes the NCPI structure in the message, so swapping these two
			// reads would misalign both values.
			this._reasonB3 = ( CapiResults)this.ReadWord();
			this._ncpi = base.ReadStructure();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			// Only the reason is logged; the NCPI structure is left out of the text.
			return base.GetAdditionalInformations() + ", Reason " + this._reasonB3;
		}

	}

	/// <summary>
	/// Command message to release a B3 protocol.
	/// </summary>
	[CommandAttribute(CapiCommand.DISCONNECT_B3_REQ)]
	public class CapiMessage_DISCONNECT_B3_REQ: CapiMessage
    {

		internal CapiMessage_DISCONNECT_B3_REQ()
			: base()
        {
        }

		#region Additional Constructors
		/// <summary>
		/// This constructor does not call ReadMessage; the caller must assign Ncpi before the
		/// message is written.
		/// </summary>
		public CapiMessage_DISCONNECT_B3_REQ( ICapi application, CapiMessage ind )
			: base( application, ind )
        {
			
        }
		#endregion

		private DataStructure _ncpi;
		#region Properties
		public DataStructure Ncpi { 
            get { return this._ncpi; } 
            set{
                // The base check runs before the element limit; a null value skips the count test
                // here, but WriteMessageData rejects it later.
                base.CheckStructure("Ncpi", value);
                
                // A structure whose Count is 129 throws here, while a Count of 128 is accepted. If
                // either check throws, the field keeps its previous value.
                if(value != null && value.Count > 128)
                    throw new Exception("Too many elements in structure 'Ncpi': " + value.Count.ToString() + " > 128");
                
                this._ncpi = value;
            }
        }
		#endregion
		#region Message Reading/Writing


		protected override void WriteMessageData()
		{
            // Ncpi is required: writing without it throws, and the exception text names this class
            // through GetType().Name.
            if(this._ncpi == null)
                throw new Exception("Structure 'Ncpi' in '" + this.GetType().Name + "' is null but is required");
			this.WriteStructure(this._ncpi);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations();
		}

	}

	/// <summary>
	/// Response message to inform the application about the release of a B3 protocol.
	/// </summary>
	[CommandAttribute(CapiCommand.DISCONNECT_B3_RESP)]
	public class CapiMessage_DISCONNECT_B3_RESP: CapiMessage
    {

		internal CapiMessage_DISCONNECT_B3_RESP()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_DISCONNECT_B3_RESP( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            // The response has no fields of its own, yet ReadMessage is still called from the
            // constructor.
            this.ReadMessage();
        }
		#endregion

	}

	/// <summary>
	/// Response message to inform the application about the consequences of a
	/// DISCONNECT_REQ.
	/// </summary>
	[CommandAttribute(CapiCommand.DISCONNECT_CONF)]
	public class CapiMessage_DISCONNECT_CONF: CapiMessage
    {

		internal CapiMessage_DISCONNECT_CONF()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_DISCONNECT_CONF( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		/// <summary>
		/// Result code of the disconnect request, filled only by ReadMessageData since the property
		/// has no setter.
		/// </summary>
		private CapiResults _info;
		#region Properties
		public CapiResults Info	{ get { return this._info; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// A single word cast to CapiResults is the whole body read here.
			this._info = ( CapiResults)this.ReadWord();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Info " + this._info;
		}

	}

	/// <summary>
	/// Indication message to inform the application about the clearing of a connection.
	/// </summary>
	[CommandAttribute(CapiCommand.DISCONNECT_IND)]
	public class CapiMessage_DISCONNECT_IND: CapiMessage
    {

		internal CapiMessage_DISCONNECT_IND()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_DISCONNECT_IND( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		/// <summary>
		/// Reason code for the cleared connection, read once during construction and exposed
		/// read-only.
		/// </summary>
		private CapiResults _reason;
		#region Properties
		public CapiResults Reason	{ get { return this._reason; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The reason word is the only field read, so nothing after it in the message is
			// consumed by this class.
			this._reason = ( CapiResults)this.ReadWord();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Reason " + this._reason;
		}

	}

	/// <summary>
	/// Command message to clear a connection.
	/// </summary>
	[CommandAttribute(CapiCommand.DISCONNECT_REQ)]
	public class CapiMessage_DISCONNECT_REQ: CapiMessage
    {

		internal CapiMessage_DISCONNECT_REQ()
			: base()
        {
        }

		#region Additional Constructors
		/// <summary>
		/// The passed message goes to the base constructor only; nothing is read from it here, and
		/// AdditionalInfo stays null until set.
		/// </summary>
		public CapiMessage_DISCONNECT_REQ( ICapi application, CapiMessage CONNECT_IND_MSG )
			: base( application, CONNECT_IND_MSG)
        {
			
        }
		#endregion

		private AdditionalInfo _additionalInfo;
		#region Properties
		public AdditionalInfo AdditionalInfo { 
            get { return this._additionalInfo; } 
            set{
                // If CheckAdditionalInfo throws, the assignment below never runs and the field
                // keeps its old value.
                base.CheckAdditionalInfo("AdditionalInfo", value);
                
                this._additionalInfo = value;
            }
        }
		#endregion
		#region Message Reading/Writing


		protected override void WriteMessageData()
		{
            // AdditionalInfo is the whole body. Unlike Ncpi in DISCONNECT_B3_REQ, no null check is
            // made before it is handed to WriteAdditionalInfo.
            this.WriteAdditionalInfo(this._additionalInfo);
		}


		#endregion

	}

	/// <summary>
	/// Response message to inform about the clearing of a connection.
	/// </summary>
	[CommandAttribute(CapiCommand.DISCONNECT_RESP)]
	public class CapiMessage_DISCONNECT_RESP: CapiMessage
    {

		internal CapiMessage_DISCONNECT_RESP()
			: base()
        {
        }

		#region Additional Constructors
		/// <summary>
		/// Carries no parameters; the constructor only forwards both arguments to the base and
		/// reads nothing.
		/// </summary>
		public CapiMessage_DISCONNECT_RESP( ICapi application, CapiMessage ind )
			: base( application, ind )
        {
			
        }
		#endregion

	}

	/// <summary>
	/// Response message to inform the application about the consequences of a
	/// FACILITY_REQ.
	/// </summary>
	[CommandAttribute(CapiCommand.FACILITY_CONF)]
	public class CapiMessage_FACILITY_CONF: CapiMessage
    {

		internal CapiMessage_FACILITY_CONF()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_FACILITY_CONF( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		/// <summary>
		/// The three fields are declared selector first, but ReadMessageData fills them in message
		/// order, which starts with Info.
		/// </summary>
		private FacilitySelector _facilitySelector;
		private CapiResults _info;
		private DataStructure _parameters;
		#region Properties
		public FacilitySelector FacilitySelector	{ get { return this._facilitySelector; } }
		public CapiResults Info	{ get { return this._info; } }
		public DataStructure Parameters	{ get { return this._parameters; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// Info is read before the selector, and the parameters structure comes last; this
			// sequence must match the incoming layout, since each read advances past the previous
			// one.
			this._info = ( CapiResults)this.ReadWord();
			this._facilitySelector = ( FacilitySelector)this.ReadWord();
			this._parameters = base.ReadStructure();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			// Logs selector then info. An undefined selector or result value prints as its number,
			// because both are plain enum casts.
			return base.GetAdditionalInformations() + ", Selector " + this._facilitySelector + ", Info " + this._info;
		}

	}

	/// <summary>
	/// Indication message to request the use of supplementary services.
	/// </summary>
	[CommandAttribute(CapiCommand.FACILITY_IND)]
	public class CapiMessage_FACILITY_IND: CapiMessage
    {

		internal CapiMessage_FACILITY_IND()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_FACILITY_IND( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private string _text;
		/// <summary>
		/// Public fields rather than properties, assigned in ReadMessageData; SupplementaryService
		/// keeps its default unless both the selector test and the remaining-length test pass.
		/// </summary>
		public FacilitySelector Selector;
		public SupplementaryService SupplementaryService;
		private DataStructure _parameters;
		#region Properties
		public DataStructure Parameters	{ 
            get { return this._parameters; } 
            set{
                // Same 40-element limit as FACILITY_REQ: a Count of 41 throws, a Count of 40 is
                // stored.
                base.CheckStructure("Parameters", value);
                
                if(value != null && value.Count > 40)
                    throw new Exception("Too many elements in structure 'Parameters': " + value.Count.ToString() + " > 40");
                
                this._parameters = value;
            }
        }
		#endregion
		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The selector word comes first, because the branch below depends on it.
			this.Selector = ( FacilitySelector)this.ReadWord();
			{
			// The parameters structure is read immediately after the selector and before any
			// optional service code.
			this._parameters = base.ReadStructure();
			{
			// ReadString receives the structure just read, together with offset 0, so this line
			// depends on _parameters being assigned on the line above.
			this._text = base.ReadString(this._parameters, 0);
			}
			}
			// Only the supplementary-services selector carries an extra service code after the
			// parameters; other selectors end the read here.
			if(this.Selector == FacilitySelector.SupplementaryServices)
			{
			// The optional service code is read only when IncomingMessage reports at least 2
			// available; otherwise SupplementaryService keeps its default on a freshly constructed
			// object.
			if(base.IncomingMessage.Available >= 2)
			{
				this.SupplementaryService = ( SupplementaryService)this.ReadWord();
				// The structure that follows the service code is read without storing the result,
				// which only advances the read position past it.
				this.ReadStructure();
			}
			}
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Selector " + this.Selector;
		}

	}

	/// <summary>
	/// Command to use supplementary services.
	/// </summary>
	[CommandAttribute(CapiCommand.FACILITY_REQ)]
	public class CapiMessage_FACILITY_REQ: CapiMessage
    {

		internal CapiMessage_FACILITY_REQ()
			: base()
        {
        }

		#region Additional Constructors
		/// <summary>
		/// This constructor calls ReadMessage, but the class overrides only WriteMessageData, so
		/// the selector and parameters are not decoded from the source message.
		/// </summary>
		public CapiMessage_FACILITY_REQ( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private FacilitySelector _facilitySelector;
		private DataStructure _parameters;
		#region Properties
		public FacilitySelector FacilitySelector	{ 
            get { return this._facilitySelector; } 
            set{
                this._facilitySelector = value;
            }
        }
		public DataStructure Parameters	{ 
            get { return this._parameters; } 
            set{
                base.CheckStructure("Parameters", value);
                
                if(value != null && value.Count > 40)
                    throw new Exception("Too many elements in structure 'Parameters': " + value.Count.ToString() + " > 40");
                
                this._parameters = value;
            }
        }
		#endregion
		#region Message Reading/Writing


		/// <summary>
		/// Called first in WriteMessageData, so no selector word is emitted unless Parameters has
		/// been set.
		/// </summary>
		private void CheckParameters()
		{
			if(this._parameters == null)
				throw new Exception("Unable to write FacilitySelector, if Parameters is not set!");
		}
		/// <summary>
		/// Hold, Retrieve, Suspend, Resume and ECT each set the supplementary-services selector and
		/// replace Parameters through the property, so every preset structure still goes through
		/// CheckStructure and the 40-element limit. Each call overwrites the previous preset, so
		/// calling Hold and then Retrieve leaves only the Retrieve structure.
		/// </summary>
		public void Hold()
		{
			this.FacilitySelector = FacilitySelector.SupplementaryServices;
			// Hold, Retrieve and Suspend build structures that differ only in their fifth
			// argument.
			this.Parameters = new DataStructure(4, 0x39, 0x30, 0x00, 0x80, 1);
		}
		public void Retrieve()
		{
			this.FacilitySelector = FacilitySelector.SupplementaryServices;
			this.Parameters = new DataStructure(4, 0x39, 0x30, 0x00, 0x81, 1);
		}
		public void Suspend()
		{
			this.FacilitySelector = FacilitySelector.SupplementaryServices;
			this.Parameters = new DataStructure(4, 0x39, 0x30, 0x00, 0x84, 1);
		}
		public void Resume()
		{
			this.FacilitySelector = FacilitySelector.SupplementaryServices;
			// Resume's structure has one more trailing value than Hold's, and its first argument
			// is 5 instead of 4.
			this.Parameters = new DataStructure(5, 0x39, 0x30, 0x00, 0xC0, 1, 0);
		}
		public void ECT(
			int toController,
			int toPlci)
		{
			this.FacilitySelector = FacilitySelector.SupplementaryServices;
			// toController and toPlci are appended as the last two values after the same leading
			// values as the other presets, and the first argument is 6.
			this.Parameters = new DataStructure(6, 0x39, 0x30, 0x00, 0x86, 3, toController, toPlci);
		}
		public void SetDtmfDigits(
			string dtmf)
		{
			this.FacilitySelector = FacilitySelector.DTMF;
			// Switches the selector to DTMF instead of supplementary services; the digits string
			// is passed as the final value, so the structure's content depends on the string
			// given.
			this.Parameters = new DataStructure(4, 0x39, 0x30, 0x00, 0x35, dtmf);
		}
		protected override void WriteMessageData()
		{
			// The check runs before any write, so a missing Parameters aborts before the selector
			// word is emitted.
			this.CheckParameters();
			// The selector goes out first as a word, then the parameters structure, in the same
			// order FACILITY_CONF reads its selector and structure.
			this.WriteWord((ushort)this._facilitySelector);
			this.WriteStructure(this._parameters);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Selector " + this._facilitySelector;
		}

	}

	/// <summary>
	/// Response message to inform the application about the result of the requested supplementary
	/// service.
	/// </summary>
	[CommandAttribute(CapiCommand.FACILITY_RESP)]
	public class CapiMessage_FACILITY_RESP: CapiMessage
    {

		internal CapiMessage_FACILITY_RESP()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_FACILITY_RESP( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private FacilitySelector _facilitySelector;
		private DataStructure _parameters;
		#region Properties
		public FacilitySelector FacilitySelector	{ 
            get { return this._facilitySelector; } 
            set{
                // The selector setter has no validation, so any FacilitySelector value, named or
                // not, is stored and later written as a word.
                this._facilitySelector = value;
            }
        }
		public DataStructure Parameters	{ 
            get { return this._parameters; } 
            set{
                base.CheckStructure("Parameters", value);
                
                if(value != null && value.Count > 40)
                    throw new Exception("Too many elements in structure 'Parameters': " + value.Count.ToString() + " > 40");
                
                this._parameters = value;
            }
        }
		#endregion
		#region Message Reading/Writing


		protected override void WriteMessageData()
		{
			// There is no CheckParameters step here, so Parameters is handed to WriteStructure as
			// it is, even when it was never set.
			this.WriteWord((ushort)this._facilitySelector);
			this.WriteStructure(this._parameters);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Selector " + this._facilitySelector;
		}

	}

	/// <summary>
	/// Response message that confirms the receipt of an information counter.
	/// </summary>
	[CommandAttribute(CapiCommand.INFO_CONF)]
	public class CapiMessage_INFO_CONF: CapiMessage
    {

		internal CapiMessage_INFO_CONF()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_INFO_CONF( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private CapiResults _info;
		#region Properties
		/// <summary>
		/// Info has a setter because this class can also be written; WriteMessageData emits the
		/// same single word that ReadMessageData reads.
		/// </summary>
		public CapiResults Info	{ 
            get { return this._info; } 
            set{
                this._info = value;
            }
        }
		#endregion
		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// Reading and writing use the same word, so decoding and re-encoding a message keeps
			// its Info value.
			this._info = ( CapiResults)this.ReadWord();
		}

		protected override void WriteMessageData()
		{
			this.WriteWord((ushort)this._info);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Info " + this._info;
		}

	}

	/// <summary>
	/// Indication message to transmit setup information to a certain controller.
	/// </summary>
	[CommandAttribute(CapiCommand.INFO_IND)]
	public class CapiMessage_INFO_IND: CapiMessage
    {

		internal CapiMessage_INFO_IND()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_INFO_IND( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private Int32 _infoNumber;
		private DataStructure _infoElement;
		#region Properties
		public Int32 InfoNumber	{ get { return this._infoNumber; } }
		public DataStructure InfoElement	{ get { return this._infoElement; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The info number is a word kept in an Int32, and it precedes the info element
			// structure in the message.
			this._infoNumber = this.ReadWord();
			this._infoElement = base.ReadStructure();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			// The info number is shown after "0x" through Helper.Convert.ToHex, with 4 passed as
			// the second argument.
			return base.GetAdditionalInformations() + ", Info number 0x" + Helper.Convert.ToHex(this._infoNumber, 4);
		}

	}

	/// <summary>
	/// Command message to transmit setup information to a certain controller.
	/// </summary>
	[CommandAttribute(CapiCommand.INFO_REQ)]
	public class CapiMessage_INFO_REQ: CapiMessage
    {

		internal CapiMessage_INFO_REQ()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_INFO_REQ( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            // ReadMessage is called from this constructor, but the class has no ReadMessageData
            // override, so CalledPartyNumber and AdditionalInfo stay unset until they are
            // assigned.
            this.ReadMessage();
        }
		#endregion

		private CalledPartyNumber _calledPartyNumber;
		private AdditionalInfo _additionalInfo;
		#region Properties
		public CalledPartyNumber CalledPartyNumber	{ 
            get { return this._calledPartyNumber; } 
            set{
                // If CheckCalledPartyNumber throws, the stored number stays unchanged.
                base.CheckCalledPartyNumber("CalledPartyNumber", value);
                
                this._calledPartyNumber = value;
            }
        }
		public AdditionalInfo AdditionalInfo	{ 
            get { return this._additionalInfo; } 
            set{
                base.CheckAdditionalInfo("AdditionalInfo", value);
                
                this._additionalInfo = value;
            }
        }
		#endregion
		#region Message Reading/Writing


		protected override void WriteMessageData()
		{
			// The called party number is written before the additional info; this order is fixed
			// by the two calls here.
			this.WriteCalledPartyNumber(this._calledPartyNumber);
			this.WriteAdditionalInfo(this._additionalInfo);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			// The number is embedded by string concatenation, so a null CalledPartyNumber yields
			// an empty pair of quotes in the text.
			return base.GetAdditionalInformations() + ", Called '" + this._calledPartyNumber + "'";
		}

	}

	/// <summary>
	/// Message to terminate a transmission of setup information.
	/// </summary>
	[CommandAttribute(CapiCommand.INFO_RESP)]
	public class CapiMessage_INFO_RESP: CapiMessage
    {

		internal CapiMessage_INFO_RESP()
			: base()
        {
        }

		#region Additional Constructors
		/// <summary>
		/// The constructor forwards both arguments to the base and reads nothing; the message has
		/// no fields of its own.
		/// </summary>
		public CapiMessage_INFO_RESP( ICapi application, CapiMessage ind )
			: base( application, ind )
        {
			
        }
		#endregion

	}

	/// <summary>
	/// Response message that confirms the reception of a LISTEN_REQ.
	/// </summary>
	[CommandAttribute(CapiCommand.LISTEN_CONF)]
	public class CapiMessage_LISTEN_CONF: CapiMessage
    {

		internal CapiMessage_LISTEN_CONF()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_LISTEN_CONF( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private CapiResults _info;
		#region Properties
		public CapiResults Info	{ get { return this._info; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The result word for the listen request is the only field read.
			this._info = ( CapiResults)this.ReadWord();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Info " + this._info;
		}

	}

	/// <summary>
	/// Command message to place an application in the listening state.
	/// </summary>
	[CommandAttribute(CapiCommand.LISTEN_REQ)]
	public class CapiMessage_LISTEN_REQ: CapiMessage
    {

		internal CapiMessage_LISTEN_REQ()
			: base()
        {
        }

		#region Additional Constructors
		/// <summary>
		/// Built from the application alone, without a source message. The four values go through
		/// the properties, while CallingPartyNumber and CallingPartySubaddress stay null unless
		/// they are assigned afterwards.
		/// </summary>
		public CapiMessage_LISTEN_REQ( ICapi Application, int controllerNumber, InfoMask infoMask, CIPMask cipMask, int cipMask2 )
			: base( Application )
        {
            this.ControllerNumber = controllerNumber;
            this.InfoMask = infoMask;
            this.CipMask = cipMask;
            this.CipMask2 = cipMask2;
        }
		#endregion

		private InfoMask _infoMask;
		private CIPMask _cipMask;
		private Int32 _cipMask2;
		private CallingPartyNumber _callingPartyNumber;
		private PartySubAddress _callingPartySubaddress;
		#region Properties
		public InfoMask InfoMask	{ 
            get { return this._infoMask; } 
            set{
                this._infoMask = value;
            }
        }
		public CIPMask CipMask	{ 
            get { return this._cipMask; } 
            set{
                this._cipMask = value;
            }
        }
		public Int32 CipMask2	{ get { return this._cipMask2; } set { this._cipMask2 = value; } }
		public CallingPartyNumber CallingPartyNumber	{ 
            get { return this._callingPartyNumber; } 
            set{
                // The base check guards the stored number; a rejected value leaves the previous
                // one in place.
                base.CheckCallingPartyNumber("CallingPartyNumber", value);
                
                this._callingPartyNumber = value;
            }
        }
		public PartySubAddress CallingPartySubaddress	{ 
            get { return this._callingPartySubaddress; } 
            set{
                base.CheckPartySubAddress("CallingPartySubaddress", value);
                
                this._callingPartySubaddress = value;
            }
        }
		#endregion
		#region Message Reading/Writing


		protected override void WriteMessageData()
		{
			// The masks go out as three dwords, in the order info mask, CIP mask and second CIP
			// mask, followed by the calling number and subaddress. The two enum masks are cast to
			// uint, while CipMask2 is passed as its Int32 value.
			this.WriteDWord((uint)this._infoMask);
			this.WriteDWord((uint)this._cipMask);
			this.WriteDWord(this._cipMask2);
			this.WriteCallingPartyNumber(this._callingPartyNumber);
			this.WritePartySubAddress(this._callingPartySubaddress);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			// Only the info mask and CIP mask appear in the log text; CipMask2 and the
			// calling-party fields are omitted.
			return base.GetAdditionalInformations() + ", Info mask " + this._infoMask + ", CIP mask " + this._cipMask;
		}

	}

    /// <summary>
    /// The four MANUFACTURER classes share one shape: a single dword identifier, read and written
    /// symmetrically. They differ in whether ManufacturerId has a setter.
    /// </summary>
    [CommandAttribute(CapiCommand.MANUFACTURER_CONF)]
	public class CapiMessage_MANUFACTURER_CONF: CapiMessage
    {

		internal CapiMessage_MANUFACTURER_CONF()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_MANUFACTURER_CONF( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private Int32 _manufacturerId;
		#region Properties
		public Int32 ManufacturerId	{ get { return this._manufacturerId; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The identifier is the only field decoded, so any manufacturer-specific data after it
			// is not consumed by this class.
			this._manufacturerId = this.ReadDWord();
		}

		protected override void WriteMessageData()
		{
			this.WriteDWord(this._manufacturerId);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			// The identifier is shown after "0x" through Helper.Convert.ToHex, with 8 passed as
			// the second argument.
			return base.GetAdditionalInformations() + ", Manufacturer 0x" + Helper.Convert.ToHex(this._manufacturerId, 8);
		}

	}

    [CommandAttribute(CapiCommand.MANUFACTURER_IND)]
	public class CapiMessage_MANUFACTURER_IND: CapiMessage
    {

		internal CapiMessage_MANUFACTURER_IND()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_MANUFACTURER_IND( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private Int32 _manufacturerId;
		#region Properties
		public Int32 ManufacturerId	{ get { return this._manufacturerId; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The dword read here matches the dword WriteMessageData emits, so a decoded
			// indication re-encodes to the same identifier.
			this._manufacturerId = this.ReadDWord();
		}

		protected override void WriteMessageData()
		{
			this.WriteDWord(this._manufacturerId);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Manufacturer 0x" + Helper.Convert.ToHex(this._manufacturerId, 8);
		}

	}

    [CommandAttribute(CapiCommand.MANUFACTURER_REQ)]
	public class CapiMessage_MANUFACTURER_REQ: CapiMessage
    {

		internal CapiMessage_MANUFACTURER_REQ()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_MANUFACTURER_REQ( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private Int32 _manufacturerId;
		#region Properties
		/// <summary>
		/// Unlike the CONF and IND classes, ManufacturerId is settable, so a request can be built
		/// by assigning it before writing.
		/// </summary>
		public Int32 ManufacturerId	{ get { return this._manufacturerId; } set { this._manufacturerId = value; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			this._manufacturerId = this.ReadDWord();
		}

		protected override void WriteMessageData()
		{
			// The body consists of this one dword, taken from whatever ManufacturerId holds at
			// write time.
			this.WriteDWord(this._manufacturerId);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Manufacturer 0x" + Helper.Convert.ToHex(this._manufacturerId, 8);
		}

	}

    [CommandAttribute(CapiCommand.MANUFACTURER_RESP)]
	public class CapiMessage_MANUFACTURER_RESP: CapiMessage
    {

		internal CapiMessage_MANUFACTURER_RESP()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_MANUFACTURER_RESP( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private Int32 _manufacturerId;
		#region Properties
		/// <summary>
		/// Settable like the request, so the response can carry an identifier chosen by the caller.
		/// </summary>
		public Int32 ManufacturerId	{ get { return this._manufacturerId; } set { this._manufacturerId = value; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			this._manufacturerId = this.ReadDWord();
		}

		protected override void WriteMessageData()
		{
			this.WriteDWord(this._manufacturerId);
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Manufacturer 0x" + Helper.Convert.ToHex(this._manufacturerId, 8);
		}

	}

	/// <summary>
	/// Response message to inform the application about consequences of a RESET_B3_REQ.
	/// </summary>
	[CommandAttribute(CapiCommand.RESET_B3_CONF)]
	public class CapiMessage_RESET_B3_CONF: CapiMessage
    {

		internal CapiMessage_RESET_B3_CONF()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_RESET_B3_CONF( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private CapiResults _info;
		#region Properties
		public CapiResults Info	{ get { return this._info; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// The result word of the reset request is the whole body read.
			this._info = ( CapiResults)this.ReadWord();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			return base.GetAdditionalInformations() + ", Info " + this._info;
		}

	}

	/// <summary>
	/// Indication message which requests a reset of the B3 protocol.
	/// </summary>
	[CommandAttribute(CapiCommand.RESET_B3_IND)]
	public class CapiMessage_RESET_B3_IND: CapiMessage
    {

		internal CapiMessage_RESET_B3_IND()
			: base()
        {
        }

		#region Additional Constructors
		public CapiMessage_RESET_B3_IND( ICapi Application, CapiMessage SourceMessage )
			: base( Application, SourceMessage )
        {
            this.ReadMessage();
        }
		#endregion

		private DataStructure _ncpi;
		#region Properties
		public DataStructure Ncpi	{ get { return this._ncpi; } }
		#endregion

		#region Message Reading/Writing


		protected override void ReadMessageData()
		{
			// NCPI is the only field, and it is kept as a raw structure without interpretation.
			this._ncpi = base.ReadStructure();
		}


		#endregion

		public override string GetAdditionalInformations()
		{
			// Returns the base text unchanged; the NCPI structure is not included.
			return base.GetAdditionalInformations();
		}

	}

}
