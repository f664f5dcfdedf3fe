using Secure.Commissioning.Model;

namespace Secure.Commissioning.Controller
{
   class CommissioningManager
    {
        public OperationController objController;


        /// <summary>
        /// Returns true only when the controller's job returns RC_SUCCESS. An operation type
        /// with no case leaves objController as it was, which is null on first use.
        /// </summary>
        public bool ExecuteJob(CommissioningOperationType operation,string ObjectFilePath)
        {
            CreateControllerClass(operation);

            return objController.ExecuteJob(ObjectFilePath) == resultCode.RC_SUCCESS;
        }
        /// <summary>
        /// Both Commissioning and Dignose build the same controller.
        /// </summary>
        private bool CreateControllerClass(CommissioningOperationType operationyType)
        {
            switch (operationyType)
            {
                case CommissioningOperationType.Commissioning:
                    objController = new CommissioningController();
                    break;
                    case CommissioningOperationType.Dignose:
                    objController = new CommissioningController();
                    break;
            }  

            return true;
        }
    }
}
