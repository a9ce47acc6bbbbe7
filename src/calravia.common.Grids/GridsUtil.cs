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

            BTPropertyTag btTag = new BTPropertyTag(PropertyStatusTags.OK);
            if (currentNodeStatus.ItemHasError(id, ref msg))
            {
                btTag = new BTPropertyTag(PropertyStatusTags.KO, msg);
                return btTag;
            }
            if (currentNodeStatus.ItemHasWarning(id, ref msg))
            {
                btTag = new BTPropertyTag(PropertyStatusTags.WA, msg);
                return btTag;
            }
            return btTag;
        }
    }
}
