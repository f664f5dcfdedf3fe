/*
 * Enumerates the supported electrical system configurations: four-wire or three-wire three-phase,
 * symmetric or asymmetric, three further symmetric three-wire variants, and single phase.
 */
using System.Windows.Forms;

namespace ValneVik.Controls
{
    public enum SystemConfiguration
    {
        FourWireThreePhaseSymmetric,
        ThreeWireThreePhaseSymmetric,
        ThreeWireThreePhaseSymmetricU12I1,
        ThreeWireThreePhaseSymmetricU23I1,
        ThreeWireThreePhaseSymmetricU31I1,
        FourWireThreePhaseAsymmetric,
        ThreeWireThreePhaseAsymmetric,
        SinglePhase
    }
}
