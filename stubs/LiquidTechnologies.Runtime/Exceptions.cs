// Stand-in for the exceptions of the Liquid XML runtime (LiquidTechnologies.Runtime.Net40),
// which no registry serves: written from the calls of 009's generated classes.
using System;

namespace LiquidTechnologies.Runtime.Net40
{
	public class LtException : Exception
	{
		public LtException(string message) : base(message) { }
	}

	/// <summary>An unset value was read, or an object is not complete enough to be written.</summary>
	public class LtInvalidStateException : LtException
	{
		public LtInvalidStateException(string message) : base(message) { }
	}

	/// <summary>A value or a document does not fit the schema the classes describe.</summary>
	public class LtInvalidValueException : LtException
	{
		public LtInvalidValueException(string message) : base(message) { }
	}
}
