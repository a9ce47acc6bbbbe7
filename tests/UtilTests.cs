/*
 * Tests GridsUtil.GetTagFromStatus and BTUtil.RoundValue against small fixed inputs.
 */
using calravia.BTUtils;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using Xunit;

namespace Tests
{
	public class UtilTests
	{
		[Fact]
		public void TagFromStatusPutsErrorBeforeWarning ()
		{
			NodeStatus status = new NodeStatus("node");
			status.AddError(1, "bad");
			status.AddWarning(1, "odd");
			status.AddWarning(2, "odd too");

			// Id 1 has an error and a warning and should give KO with the error's text; id 3 has
			// neither and should give OK.
			BTPropertyTag both = GridsUtil.GetTagFromStatus(status, 1);
			BTPropertyTag warning = GridsUtil.GetTagFromStatus(status, 2);
			BTPropertyTag clean = GridsUtil.GetTagFromStatus(status, 3);

			Assert.Equal(PropertyStatusTags.KO, both.PrpStatus);
			Assert.Equal("bad", both.Message);
			Assert.Equal(PropertyStatusTags.WA, warning.PrpStatus);
			Assert.Equal("odd too", warning.Message);
			Assert.Equal(PropertyStatusTags.OK, clean.PrpStatus);
		}

		/// <summary>
		/// A scale of 5 is used: 11 after 10 goes up to 15, 9 goes down to 5, 15 stays, and 12 with
		/// no previous value gives 10.
		/// </summary>
		[Theory]
		[InlineData("11", "10", 15)]
		[InlineData("9", "10", 5)]
		[InlineData("15", "10", 15)]
		[InlineData("12", "", 10)]
		public void RoundValueSnapsToScaleInTheDirectionOfTheMove ( string value, string previous, int expected )
		{
			Assert.Equal(expected, BTUtil.RoundValue(value, 5, previous));
		}
	}
}
