/*
 * Patient status kinds numbered from 0; NotDefined comes last, with value 8.
 */
namespace ElteNo
{
	public enum PatientStatusItems
	{
	    Consciousness = 0,
	    Nausea,
	    AllPulses,
	    CentralPulse,
	    PeripheralPulse,
	    Pain,
	    Bleeding,
	    NihScore,
        NotDefined
	}
}
