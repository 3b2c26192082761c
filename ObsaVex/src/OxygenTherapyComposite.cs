namespace ObsaVex
{
    /// <summary>An oxygen therapy as given to the patient: the mask (or ventilation) and its flow in l/min.</summary>
    public class OxygenTherapyComposite
    {
        public OxygenTherapyComposite()
            : this(OxygenTherapy.MaskNoMask, 0)
        {
        }

        public OxygenTherapyComposite(OxygenTherapy maskType, double flow)
        {
            MaskType = maskType;
            Flow = flow;
        }

        public OxygenTherapy MaskType { get; set; }

        public double Flow { get; set; }
    }
}
