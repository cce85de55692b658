// Stand-in for more of the modelling SDK, written from the callers in the state-diagram designer (005): calculated properties and the
// notice of their change, property and class lookup by name and type, the store's event directory (no store events are raised, so
// handlers are not kept), a shape's own style overrides, its minimum size and the walk over the shapes inside it, and the view events
// a shape overrides (cursor, drag, double-click; no mouse here).
using System;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>A property worked out from others on every read; nothing is stored, so a set is ignored.</summary>
	public abstract class CalculatedPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler<TElement, TValue> where TElement : ModelElement
	{
		public override void SetValue(TElement element, TValue newValue) { }
	}

	public sealed partial class DomainPropertyInfo
	{
		/// <summary>Tells the change rules that the (calculated) value of the property on the element has changed.</summary>
		public void NotifyValueChange(ModelElement element)
		{
			element.Store.RuleManager.Fire<ChangeRule>(element, r => r.ElementPropertyChanged(new ElementPropertyChangedEventArgs(element, this, GetValue(element))));
		}
	}

	public partial class DomainClassInfo
	{
		/// <summary>The property of the class (or a base class) by name; null, or an exception if asked, when there is none.</summary>
		public DomainPropertyInfo FindDomainProperty(string propertyName, bool throwIfNotFound)
		{
			DomainPropertyInfo property = AllDomainProperties.FirstOrDefault(p => p.Name == propertyName);
			if (property == null && throwIfNotFound) throw new DomainDataNotFoundException(Name + " has no property " + propertyName + ".");
			return property;
		}
	}

	public class DomainDataNotFoundException : Exception
	{
		public DomainDataNotFoundException(string message) : base(message) { }
	}

	public sealed partial class DomainDataDirectory
	{
		/// <summary>The class of an implementation type, or null.</summary>
		public DomainClassInfo FindDomainClass(Type implementationClass) { DomainClassInfo c; classes.TryGetValue(implementationClass, out c); return c; }
	}

	public partial class Store
	{
		private readonly EventManagerDirectory eventManagerDirectory = new EventManagerDirectory();
		public EventManagerDirectory EventManagerDirectory { get { return eventManagerDirectory; } }
	}

	/// <summary>The store's events by kind. The stand-in raises no store events (the rules do the work), so a handler added is not kept.</summary>
	public sealed class EventManagerDirectory
	{
		private readonly ElementPropertyChangedEventManager elementPropertyChanged = new ElementPropertyChangedEventManager();
		public ElementPropertyChangedEventManager ElementPropertyChanged { get { return elementPropertyChanged; } }
	}

	public sealed class ElementPropertyChangedEventManager
	{
		public void Add(DomainClassInfo domainClass, EventHandler<ElementPropertyChangedEventArgs> handler) { }
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public delegate void DiagramPointEventHandler(object sender, DiagramPointEventArgs e);
	public class DiagramDragEventArgs : DiagramPointEventArgs { public DiagramDragEventArgs(DiagramClientView view) : base(view) { } }
	public class MouseActionEventArgs : EventArgs { }

	public abstract partial class ShapeElement
	{
		/// <summary>Raised on a double-click on the shape (there is no mouse here, so never).</summary>
		public event DiagramPointEventHandler DoubleClick;
		public virtual System.Windows.Forms.Cursor GetCursor(System.Windows.Forms.Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition) { return currentCursor; }
		public virtual void OnDragLeave(DiagramPointEventArgs e) { }
		public virtual void OnDragDrop(DiagramDragEventArgs e) { }
	}

	public abstract partial class ShapeElement
	{
		private StyleSet instanceStyleSet;
		/// <summary>The shape's own style overrides (over its class's style set).</summary>
		public StyleSet StyleSet { get { return instanceStyleSet ?? (instanceStyleSet = new StyleSet()); } }
		/// <summary>The shapes inside this one (a diagram: every shape on it).</summary>
		public virtual void IterateShapes(IShapeIterator iterator) { foreach (ShapeElement shape in NestedChildShapes.ToList()) iterator.OnShape(shape); }
	}

	public abstract partial class NodeShape
	{
		/// <summary>The smallest size the shape can be given.</summary>
		public virtual SizeD MinimumSize { get { return new SizeD(0.1, 0.1); } }
	}

	public enum BrushSettingsFlags { Color }

	public partial class BrushSettings
	{
		/// <summary>A color is overridden once one is set.</summary>
		public bool IsOverridden(BrushSettingsFlags flag) { return !Color.IsEmpty; }
	}

	public partial class StyleSet
	{
		/// <summary>The brush overridden in this style set under the id, or null.</summary>
		public BrushSettings GetOverriddenBrushSettings(StyleSetResourceId id) { BrushSettings settings; Brushes.TryGetValue(id, out settings); return settings; }
	}

	public abstract partial class MouseAction
	{
		protected MouseAction() { }
		protected virtual void OnDragCompleted(MouseActionEventArgs e) { }
	}
}
