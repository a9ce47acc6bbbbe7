/*
 * Implementers take data through SetData, draw with a label and report validity; the parameterless
 * check is obsolete.
 */
namespace calravia.common.Grids
{
    using calravia.BTUtils.validation;
    using System;

    public interface IBTView
    {
        [Obsolete]
        bool CheckValidity();
        bool CheckValidity(ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus);
        void Draw(string label);
        void SetData(object data);
    }
}
