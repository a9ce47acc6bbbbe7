/*
 * Pairs a SmartPropertyGrid row with the message type it was added under. PrpProtocolOperations
 * keeps one of these for each logged row, so Redraw can choose visibility by type.
 */
using VisualHint.SmartPropertyGrid;

namespace calravia.common.Grids.PropertyGrids
{
	public class BTPropertyEnumerator
	{
		private PrpProtocolOperations.PrpGridMessageType _prpGridMessageType;
		private PropertyEnumerator _prp;
		public PrpProtocolOperations.PrpGridMessageType PrpGridMessageType
		{
			get { return _prpGridMessageType; }
			set { _prpGridMessageType = value; }
		}

		public PropertyEnumerator Prp
		{
			get { return _prp; }
			set { _prp = value; }
		}

		public BTPropertyEnumerator () {}


		public BTPropertyEnumerator ( PropertyEnumerator prp, PrpProtocolOperations.PrpGridMessageType msgType )
		{
			_prpGridMessageType = msgType;
			_prp = prp;
		}
	}
}
