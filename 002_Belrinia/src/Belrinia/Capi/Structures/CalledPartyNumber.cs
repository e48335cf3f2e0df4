using System;

using Belrinia.Capi;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Helper;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi.Structures
{
	/// <summary>
	/// Class representing the CAPI CalledPartyNumber.
	/// </summary>
	public class CalledPartyNumber : DataStructure
	{
		private String number;
		private NumberType numberType;
		private NumberingPlan numberingPlan;

		#region [ Constructors ] --------------------

		public CalledPartyNumber()
		{
		}

		public CalledPartyNumber(byte[] buffer)
		{
		}

		#endregion

		protected override void ReadMessageData()
		{
		}

		protected override void WriteMessageData()
		{
		}
	    
		#region [ Public Properties ] ---------------

		public String Number
		{
			get { return ""; }
			set {}
		}

		public NumberType NumberType
		{
			get { return NumberType.InternationalNumber; }
			set {}
		}

		public NumberingPlan NumberingPlan
		{
			get { return NumberingPlan.UnknownNumberingPlan; }
			set {}
		}


		#endregion

		public override string ToString()
		{
			return "";
		}
	}
}
