/*
 * Maps each MoveFileLocation value to a path string. As a dictionary key, each location can appear
 * at most once.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System.Collections.Generic;
    using Contracts = RalleRex.Common.Contracts;

    public class UtilitySetting
    {
        public Dictionary<MoveFileLocation, string> UtilityPaths { get; set; }
    }
}
