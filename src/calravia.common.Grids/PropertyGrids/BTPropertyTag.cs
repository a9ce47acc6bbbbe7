/*
 * Holds a property status together with an optional message. The one-argument constructor leaves
 * Message null, and ToString returns only the status name.
 */
namespace calravia.common.Grids.PropertyGrids
{
	public class BTPropertyTag
	{
		public BTPropertyTag ( PropertyStatusTags prpStatus )
		{
			PrpStatus = prpStatus;
		}


		public BTPropertyTag ( PropertyStatusTags prpStatus, string msg )
		{
			PrpStatus = prpStatus;
			Message = msg;
		}


		public PropertyStatusTags PrpStatus { get; set; }
		public string Message { get; set; }


		public override string ToString ()
		{
			return PrpStatus.ToString ();
		}
	}
}
