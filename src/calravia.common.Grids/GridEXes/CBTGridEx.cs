/*
 * Supplies a concrete BTGridEx that can be created with the public parameterless constructor and
 * gets the base styling. The protected constructor forwards a node name and image list for further
 * subclasses.
 */
using System;
using System.Windows.Forms;
using calravia.BTUtils.validation;

namespace calravia.common.Grids.GridEXes
{
	public class CBTGridEx : BTGridEx
	{
		public CBTGridEx ()
		{
		}


		protected CBTGridEx ( string nodeName, ImageList imageList )
			:base(nodeName, imageList)
		{
		}


		public override void SetData ( object data )
		{
			throw new NotImplementedException ();
		}


		public override void Draw ( string nodeLabel )
		{
			throw new NotImplementedException ();
		}


		[Obsolete]
		public override bool CheckValidity ()
		{
			throw new NotImplementedException ();
		}


		public override bool CheckValidity ( ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus )
		{
			throw new NotImplementedException ();
		}
	}
}
