/*
 * Enumerates thirteen energy kinds: active, reactive and apparent energy, split by import/export,
 * inductive/capacitive and quadrants Q1 to Q4. Values are implicit, so Undefined is 0 and
 * reordering members shifts every later value.
 */
namespace Evnevio.EvviFen.Communication
{
    public enum DigitalOutputEnergyType
    {
        Undefined,
        ActiveEnergyImport,
        ActiveEnergyExport,
        ReactiveEnergyImport,
        ReactiveEnergyExport,
        ReactiveEnergyInductive,
        ReactiveEnergyCapacitive,
        ReactiveEnergyQ1,
        ReactiveEnergyQ2,
        ReactiveEnergyQ3,
        ReactiveEnergyQ4,
        ApparentEnergyImport,
        ApparentEnergyExport
    }
}
