using System;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Holds the fields read by PerformTask.UnpackResponse, in wire order.
	/// </summary>
	public class PerformTaskResponse
	{
			public ZbTaskStatus Status { get; set; }
		
			public UInt32 IssuerEventId { get; set; }
		
			public ZbTaskType TaskType { get; set; }
		
			public DateTime ResponseTime { get; set; }
	}
}
