/*
 * Statuses read from a property's Tag to pick label colors.
 */
namespace calravia.common.Grids.PropertyGrids
{
    public enum PropertyStatusTags
    {
        OK,
        KO,
        WA,
        SP,
        RO
    }
}
