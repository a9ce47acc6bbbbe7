/*
 * Keeps a node's validation messages in two maps keyed by item id, one for errors and one for
 * warnings; both lookups share one helper that reports whether an id has a message.
 */
using System.Collections.Generic;

namespace calravia.BTUtils.validation
{
	/// <summary>
	/// Validation status of a node: the error and warning messages of its items, by item id.
	/// </summary>
	public class NodeStatus
	{
		private readonly string _nodeName;
		private readonly Dictionary<int, string> _errors = new Dictionary<int, string>();
		private readonly Dictionary<int, string> _warnings = new Dictionary<int, string>();

		public NodeStatus () : this(string.Empty)
		{
		}


		public NodeStatus ( string nodeName )
		{
			_nodeName = nodeName;
		}


		public void AddError ( int id, string message )
		{
			// Indexer assignment replaces an earlier message for the same id instead of throwing
			// on a duplicate key.
			_errors[id] = message;
		}


		public void AddWarning ( int id, string message )
		{
			_warnings[id] = message;
		}


		public bool ItemHasError ( int id, ref string msg )
		{
			return FindMessage(_errors, id, ref msg);
		}


		public bool ItemHasWarning ( int id, ref string msg )
		{
			return FindMessage(_warnings, id, ref msg);
		}


		private static bool FindMessage ( Dictionary<int, string> messages, int id, ref string msg )
		{
			string found;
			// When the id is absent, msg keeps whatever value the caller passed in.
			if ( !messages.TryGetValue(id, out found) )
				return false;
			msg = found;
			return true;
		}
	}
}
