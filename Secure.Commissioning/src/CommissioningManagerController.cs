/*
 * Constructing this controller at once creates a CommissioningManager and runs a Commissioning job
 * on the given object file path.
 */
using System;
using Secure.Commissioning.Model;
using Secure.Commissioning.Controller;


namespace Secure.Commissioning
{
    public class CommissioningManagerController
    {
        CommissioningManager objCommissioningManager;
        public CommissioningManagerController(String ObjectFilePath)
        {
            objCommissioningManager = new CommissioningManager();
            objCommissioningManager.ExecuteJob(CommissioningOperationType.Commissioning, ObjectFilePath);
        }
    }
}
