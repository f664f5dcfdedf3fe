using Secure.Commissioning.Model;

namespace Secure.Commissioning.Controller
{
   class CommissioningManager
    {
        public OperationController objController;


        /// <summary>
        /// Always returns true; the resultCode from the controller is dropped. An operation type
        /// with no case leaves objController as it was, which is null on first use.
        /// </summary>
        public bool ExecuteJob(CommissioningOperationType operation,string ObjectFilePath)
        {
            CreateControllerClass(operation);

             objController.ExecuteJob(ObjectFilePath);
            return true;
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
