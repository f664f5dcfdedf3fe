using Evnevio.EvviFen.Communication;

namespace ValneVik.Common
{
   /// <summary>
   /// Holds a quantity and phase pair. Both are set only in the constructor and cannot change
   /// afterwards.
   /// </summary>
   class MeasureTypeHelper
   {
      #region Construction      

      /// <summary>
      /// Creates a new instance of the MeasureTypeHelper class.
      /// </summary>
      /// <param name="quantity">The analogue output quantity to be used to select the current or voltage source to measure DC values.</param>
      /// <param name="measurementPhase">The measurement phase where to measure the current or voltage value.</param>
      internal MeasureTypeHelper(AnalogueOutputQuantity quantity, MeasurementPhase measurementPhase)
      {
         _quantity = quantity;
         _measurementPhase = measurementPhase;
      }

      #endregion

      #region Fields

      AnalogueOutputQuantity _quantity;
      /// <summary>
      /// Gets the analogue output quantity to measure.
      /// </summary>
      public AnalogueOutputQuantity Quantity
      {
         get
         {
            return _quantity;
         }
      }

      MeasurementPhase _measurementPhase;
      /// <summary>
      /// Gets the measurement phase where to measure the current or voltage value.
      /// </summary>
      public MeasurementPhase MeasurementPhase
      {
         get
         {
            return _measurementPhase;
         }
      }

      #endregion

      #region Methods

      /// <summary>
      /// The text shows only the phase, so two helpers with different quantities on the same phase
      /// display the same.
      /// </summary>
      public override string ToString()
      {
         switch (_measurementPhase)
         {
            case MeasurementPhase.L1:
               return "L1";
            case MeasurementPhase.L2:
               return "L2";
            case MeasurementPhase.L3:
               return "L3";
            case MeasurementPhase.L1L2:
               return "L1-L2";
            case MeasurementPhase.L2L3:
               return "L2-L3";
            case MeasurementPhase.L3L1:
               return "L3-L1";
            case MeasurementPhase.System:
               return "System";
            // Any phase value not listed here, including values added later, is shown as "-".
            default:
               return "-";
         }
      }

      #endregion
   }
}
