/*
 * Turns the validation state of one item in a NodeStatus into a BTPropertyTag for a property grid.
 * An error takes precedence over a warning, and an item with neither gets an OK tag with no
 * message.
 */
using calravia.common.Grids.PropertyGrids;
using calravia.BTUtils.validation;

namespace calravia.common.Grids
{
    /// <summary>
    /// GridsUtil
    /// </summary>
    public class GridsUtil
    {
        public static BTPropertyTag GetTagFromStatus(NodeStatus currentNodeStatus, int id)
        {
            string msg = string.Empty;

            // Both checks write their message into the same msg. Because an error returns at once,
            // warnings are only looked up for items that have no error.
            if (currentNodeStatus.ItemHasError(id, ref msg))
            {
                return new BTPropertyTag(PropertyStatusTags.KO, msg);
            }
            if (currentNodeStatus.ItemHasWarning(id, ref msg))
            {
                return new BTPropertyTag(PropertyStatusTags.WA, msg);
            }
            return new BTPropertyTag(PropertyStatusTags.OK);
        }
    }
}
