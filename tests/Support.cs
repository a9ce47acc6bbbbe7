/*
 * Test helpers host a control in a shown form, call its non-public event-raising methods through
 * reflection and read non-public fields. SampleGrid returns a fixed validation result with one
 * error and one warning, then builds its properties from that result, so each property's tag
 * follows the status recorded for its id. Parallel test runs are turned off for the assembly, so
 * tests that show forms and pump messages run one at a time.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using VisualHint.SmartPropertyGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	static class Ui
	{
		// Shows the control alone in a window, as a caller's form does.
		public static Form Show ( Control control, int width, int height )
		{
			Form form = new Form { ClientSize = new Size(width, height) };
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			// Processes pending window messages so that showing and layout take effect before the
			// test looks at the control.
			Application.DoEvents();
			return form;
		}

		// Raises a protected On... method of a control, as the windowing system does.
		public static void Raise ( Control control, string method, EventArgs e )
		{
			// The lookup is on Control itself, so the name must be a method declared there, such
			// as OnMouseDown; virtual dispatch still runs a subclass override.
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			Application.DoEvents();
		}

		public static void Mouse ( Control control, string method, Point p )
		{
			// Left button, one click, wheel delta zero.
			Raise(control, method, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		public static T Field<T> ( object owner, Type type, string name )
		{
			// Static is included so static fields can be read too, and owner is then ignored; the
			// declaring type is passed because private fields of a base class aren't found from a
			// derived type.
			return (T) type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(owner);
		}
	}

	// A page's property grid as the library's callers write one.
	class SampleGrid : BTPropertyGrid
	{
		public PropertyEnumerator Ok, Ko, Wa, Sp, Disabled, Minutes;

		public override bool CheckValidity ()
		{
			NodeStatus status;
			return CheckValidity(ValidityCheckModes.All, out status);
		}

		public override bool CheckValidity ( ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus )
		{
			// Each call replaces the status; the error is keyed by id 2 and the warning by id 3.
			CurrentNodeStatus = new NodeStatus(NodeName);
			CurrentNodeStatus.AddError(2, "Port out of range");
			CurrentNodeStatus.AddWarning(3, "Host not reachable");
			nodeStatus = CurrentNodeStatus;
			return false;
		}

		public override void SetData ( object data )
		{
		}

		public override void Draw ( string nodeLabel )
		{
			base.Draw(nodeLabel);
			// Runs before any Add so CurrentNodeStatus is filled when Add reads it.
			CheckValidity();
			RootEnum = AppendRootCategory(Id++, nodeLabel);
			Ok = Add("Name", typeof(string), "main");
			Ko = Add("Port", typeof(int), 70000);
			Wa = Add("Host", typeof(string), "10.0.0.1");
			Sp = Add("Special", typeof(string), "x");
			// Replaces the status-derived tag that Add set.
			Sp.Property.Tag = PropertyStatusTags.SP;
			Disabled = Add("Disabled", typeof(string), "y");
			Disabled.Property.Enabled = false;
			Minutes = Add("Minutes", typeof(int), 10);
			Minutes.Property.Feel = GetRegisteredFeel("trackbar");
		}

		private PropertyEnumerator Add ( string name, Type type, object value )
		{
			PropertyEnumerator e = AppendManagedProperty(RootEnum, Id, name, type, value, name + " comment");
			// The property and its tag use the same Id, which advances only afterwards.
			e.Property.Tag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id++);
			return e;
		}

		protected override void OnPropertyChanged ( PropertyChangedEventArgs e )
		{
			OnPropertyChanged(e, TrackbarScale);
		}
	}
}
