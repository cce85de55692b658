// Stand-in for more of the modelling SDK, written from the callers in the class-diagram designer (003): compartment headers,
// expand/collapse buttons and a shape's repaint (kept as data, nothing is painted), linked collections as non-generic lists, and the
// exception a failed load is thrown with.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public abstract partial class CompartmentShape
	{
		/// <summary>Whether a shape with one compartment shows its header (painting only).</summary>
		public virtual bool IsSingleCompartmentHeaderVisible { get { return false; } }
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public abstract partial class ShapeElement
	{
		/// <summary>The SDK repaints the shape; here the texts it keeps are refreshed: its decorators' and its compartments' rows.</summary>
		public void Invalidate() { Refresh(); }
	}

	/// <summary>A button field that toggles between two states (painting and clicks are not rebuilt).</summary>
	public class ToggleButtonField : ShapeField
	{
		public ToggleButtonField(string name) : base(name) { }
		public bool DefaultSelectable { get; set; }
		public bool DefaultFocusable { get; set; }
	}

	/// <summary>The chevron a compartment shape shows to expand or collapse its compartments.</summary>
	public class ChevronButtonField : ToggleButtonField
	{
		public ChevronButtonField(string name) : base(name) { }
	}

	/// <summary>The decorator of a compartment shape's expand/collapse button; kept as data.</summary>
	public class ExpandCollapseDecorator : ShapeDecorator
	{
		public ExpandCollapseDecorator(Store store, ToggleButtonField field, ShapeDecoratorPosition position, PointD offset) : base(field, position, offset) { }
	}
}

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>A live collection is also a non-generic list of its elements (compartment mappings take it so).</summary>
	public partial class LinkedElementCollection<T> : System.Collections.IList
	{
		object System.Collections.IList.this[int index] { get { return this[index]; } set { throw new NotSupportedException(); } }
		bool System.Collections.IList.IsFixedSize { get { return false; } }
		bool System.Collections.IList.IsReadOnly { get { return false; } }
		bool System.Collections.ICollection.IsSynchronized { get { return false; } }
		object System.Collections.ICollection.SyncRoot { get { return this; } }
		int System.Collections.IList.Add(object value) { Add((T)value); return Count - 1; }
		bool System.Collections.IList.Contains(object value) { return this.Contains(value as T); }
		int System.Collections.IList.IndexOf(object value) { return this.ToList().IndexOf(value as T); }
		void System.Collections.ICollection.CopyTo(Array array, int index) { this.ToArray().CopyTo(array, index); }
		void System.Collections.IList.Insert(int index, object value) { throw new NotSupportedException(); }
		void System.Collections.IList.Remove(object value) { throw new NotSupportedException(); }
		void System.Collections.IList.RemoveAt(int index) { throw new NotSupportedException(); }
		void System.Collections.IList.Clear() { throw new NotSupportedException(); }
	}

	/// <summary>Thrown with the result of a load that failed (the generated T4 code throws it).</summary>
	public class SerializationException : Exception
	{
		public SerializationException(SerializationResult serializationResult)
			: base(string.Join(Environment.NewLine, (serializationResult ?? new SerializationResult()).Select(m => m.ToString())))
		{
		}
	}
}
