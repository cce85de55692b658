// Stand-in for the modelling SDK's model elements, links, role/property assignments, linked collections, property handlers and their attributes, written from the callers in this code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public enum DomainRoleOrder { Source, Target }
	public enum Multiplicity { ZeroMany, One, ZeroOne, OneMany }
	public enum DomainPropertyKind { Normal, CustomStorage, Calculated }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class DomainObjectIdAttribute : Attribute
	{
		public DomainObjectIdAttribute(string id) { Id = new Guid(id); }
		public Guid Id { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DomainRelationshipAttribute : Attribute
	{
		public bool IsEmbedding { get; set; }
		public bool AllowsDuplicates { get; set; }
		/// <summary>The relationship's id, for a relationship that carries no DomainObjectId attribute of its own.</summary>
		public string DomainObjectId { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class DomainRoleAttribute : Attribute
	{
		public DomainRoleAttribute(DomainRoleOrder order) { Order = order; }
		public DomainRoleOrder Order { get; private set; }
		public string PropertyName { get; set; }
		public string PropertyDisplayNameKey { get; set; }
		public Multiplicity Multiplicity { get; set; }
		public bool PropagatesDelete { get; set; }
		public bool PropagatesCopy { get; set; }
		public Type RolePlayer { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class DomainPropertyAttribute : Attribute
	{
		public DomainPropertyKind Kind { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ElementNameAttribute : Attribute { }

	public sealed class PropertyAssignment
	{
		public PropertyAssignment(Guid propertyId, object value) { PropertyId = propertyId; Value = value; }
		public Guid PropertyId { get; private set; }
		public object Value { get; private set; }
	}

	public sealed class RoleAssignment
	{
		public RoleAssignment(Guid domainRoleId, ModelElement rolePlayer) { DomainRoleId = domainRoleId; RolePlayer = rolePlayer; }
		/// <summary>A role player read from a file as a moniker, resolved when the serializing transaction commits.</summary>
		public RoleAssignment(Guid domainRoleId, Moniker rolePlayerMoniker) { DomainRoleId = domainRoleId; RolePlayerMoniker = rolePlayerMoniker; }
		/// <summary>A role without its player yet: the reader sets it (or its moniker) next.</summary>
		public static RoleAssignment CreatePlaceholderRoleAssignment(Guid domainRoleId) { return new RoleAssignment(domainRoleId, (ModelElement)null); }
		public Guid DomainRoleId { get; private set; }
		public ModelElement RolePlayer { get; private set; }
		public Moniker RolePlayerMoniker { get; private set; }
	}

	public abstract partial class ModelElement
	{
		internal readonly List<ElementLink> links = new List<ElementLink>();

		protected ModelElement(Partition partition, PropertyAssignment[] propertyAssignments) : this(partition, null, propertyAssignments) { }

		internal ModelElement(Partition partition, RoleAssignment[] roles, PropertyAssignment[] propertyAssignments)
		{
			Partition = partition;
			PropertyAssignment id = propertyAssignments == null ? null : propertyAssignments.FirstOrDefault(p => p.PropertyId == ElementFactory.IdPropertyAssignment);
			Id = id != null ? (Guid)id.Value : Guid.NewGuid();
			Store store = partition.Store;
			if (roles != null) ((ElementLink)this).Attach(roles);
			store.ElementDirectory.elements.Add(this);
			if (propertyAssignments != null)
				store.Quietly(() => { foreach (PropertyAssignment p in propertyAssignments.Where(p => p != id)) store.DomainDataDirectory.GetDomainProperty(p.PropertyId).SetValue(this, p.Value); });
			store.Log(() => Remove());
			store.RuleManager.Fire<AddRule>(this, r => r.ElementAdded(new ElementAddedEventArgs(this)));
		}

		public Partition Partition { get; private set; }
		public Store Store { get { return Partition.Store; } }
		public Guid Id { get; internal set; }
		public bool IsDeleted { get; private set; }
		public DomainClassInfo GetDomainClass() { return Store.DomainDataDirectory.GetDomainClass(GetType()); }

		/// <summary>Removes the element with its links; a link removed takes along the players of its roles that propagate delete (or that the store's delete closure asks for), except the roles given.</summary>
		public void Delete(params Guid[] rolesToNotPropagate)
		{
			if (IsDeleted) return;
			IElementVisitorFilter filter = Store.GetClosureFilter(ClosureType.DeleteClosure, new ModelElement[] { this });
			DeleteCore(rolesToNotPropagate ?? new Guid[0], filter);
		}

		internal virtual void DeleteCore(Guid[] skip, IElementVisitorFilter filter)
		{
			IsDeleted = true;
			foreach (ElementLink link in links.ToList()) link.DeleteCore(skip, filter);
			Remove();
			Store.Log(() => Restore());
			Store.RuleManager.Fire<DeleteRule>(this, r => r.ElementDeleted(new ElementDeletedEventArgs(this)));
		}

		internal virtual void Remove()
		{
			IsDeleted = true;
			Store.ElementDirectory.elements.Remove(this);
		}

		internal virtual void Restore()
		{
			IsDeleted = false;
			Store.ElementDirectory.elements.Add(this);
		}

	}

	public abstract class ElementLink : ModelElement
	{
		internal ModelElement[] players = new ModelElement[2];
		internal Moniker[] monikers = new Moniker[2];

		protected ElementLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments) { }

		protected ElementLink(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null) { }

		internal DomainRelationshipInfo Relationship { get { return (DomainRelationshipInfo)GetDomainClass(); } }

		internal void Attach(RoleAssignment[] roles)
		{
			DomainRelationshipInfo rel = Relationship;
			foreach (RoleAssignment ra in roles) { players[rel.IndexOf(ra.DomainRoleId)] = ra.RolePlayer; monikers[rel.IndexOf(ra.DomainRoleId)] = ra.RolePlayerMoniker; }
			foreach (ModelElement p in players) if (p != null) p.links.Add(this);
		}

		public System.Collections.ObjectModel.ReadOnlyCollection<ModelElement> LinkedElements { get { return Array.AsReadOnly(players); } }
		public ModelElement GetRolePlayer(Guid domainRoleId) { return DomainRoleInfo.GetRolePlayer(this, domainRoleId); }

		internal override void DeleteCore(Guid[] skip, IElementVisitorFilter filter)
		{
			if (IsDeleted) return;
			base.DeleteCore(skip, filter);
			DomainRelationshipInfo rel = Relationship;
			for (int i = 0; i < 2; i++)
			{
				DomainRoleInfo role = rel.DomainRoles[i];
				ModelElement player = players[i];
				if (player == null || player.IsDeleted || skip.Any(g => role.Is(g))) continue;
				// The walker argument is null in this stub, while the modelling SDK passes the
				// walker doing the visit, so a filter reached from this delete must not rely on
				// it.
				VisitorFilterResult r = filter.ShouldVisitRolePlayer(null, players[1 - i], this, role, player);
				if (r == VisitorFilterResult.Yes || (r == VisitorFilterResult.DoNotCare && role.PropagatesDelete))
					player.DeleteCore(skip, filter);
			}
		}

		internal override void Remove()
		{
			base.Remove();
			foreach (ModelElement p in players) if (p != null) p.links.Remove(this);
		}

		internal override void Restore()
		{
			base.Restore();
			foreach (ModelElement p in players) if (p != null) p.links.Add(this);
		}

		internal void SetPlayer(int index, ModelElement player)
		{
			ModelElement old = players[index];
			if (old == player) return;
			if (old != null) old.links.Remove(this);
			players[index] = player;
			if (player != null) player.links.Add(this);
			Store.Log(() => SetPlayer(index, old));
			DomainRoleInfo role = Relationship.DomainRoles[index];
			Store.RuleManager.Fire<RolePlayerChangeRule>(this, r => r.RolePlayerChanged(new RolePlayerChangedEventArgs(this, role, old, player)));
		}
	}

	/// <summary>A live view of the elements linked to an element through one of its roles; Add makes a link.</summary>
	public class ReadOnlyLinkedElementCollection<T> : IEnumerable<T> where T : ModelElement
	{
		internal readonly ModelElement source;
		internal readonly Guid sourceRoleId;

		public ReadOnlyLinkedElementCollection(ModelElement sourceElement, Guid sourceRoleId) { source = sourceElement; this.sourceRoleId = sourceRoleId; }

		private List<T> Items { get { return DomainRoleInfo.GetElementLinks<ElementLink>(source, sourceRoleId).Select(l => DomainRoleInfo.Opposite(l, sourceRoleId)).OfType<T>().ToList(); } }
		public int Count { get { return Items.Count; } }
		public T this[int index] { get { return Items[index]; } }
		public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class LinkedElementCollection<T> : ReadOnlyLinkedElementCollection<T> where T : ModelElement
	{
		public LinkedElementCollection(ModelElement sourceElement, Guid sourceRoleId) : base(sourceElement, sourceRoleId) { }
		public void Add(T item) { DomainRoleInfo.CreateLink(source, sourceRoleId, item); }

		/// <summary>Moves the item at oldIndex to newIndex (undoable) and fires the position-change rules on its link.</summary>
		public void Move(int oldIndex, int newIndex)
		{
			List<ElementLink> mine = DomainRoleInfo.GetElementLinks<ElementLink>(source, sourceRoleId).ToList();
			ElementLink link = mine[oldIndex], at = mine[newIndex];
			if (link == at) return;
			source.links.Remove(link);
			source.links.Insert(source.links.IndexOf(at) + (oldIndex < newIndex ? 1 : 0), link);
			Store store = source.Store;
			store.Log(() => Move(newIndex, oldIndex));
			DomainRoleInfo counterpart = store.DomainDataDirectory.GetDomainRole(sourceRoleId).OppositeDomainRole;
			store.RuleManager.Fire<RolePlayerPositionChangeRule>(link, r => r.RolePlayerPositionChanged(new RolePlayerOrderChangedEventArgs(source, counterpart) { CounterpartRolePlayer = DomainRoleInfo.Opposite(link, sourceRoleId) }));
		}
	}

	/// <summary>Non-generic face of a property handler, used by the store to get and set any property.</summary>
	public abstract class DomainPropertyValueHandler
	{
		public abstract Guid DomainPropertyId { get; }
		public abstract object GetValueAsObject(ModelElement element);
		public abstract void SetValueAsObject(ModelElement element, object value);
	}

	public abstract class DomainPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler where TElement : ModelElement
	{
		public abstract TValue GetValue(TElement element);
		public abstract void SetValue(TElement element, TValue newValue);
		public override object GetValueAsObject(ModelElement element) { return GetValue((TElement)element); }
		public override void SetValueAsObject(ModelElement element, object value) { SetValue((TElement)element, (TValue)value); }

		protected void ValueChanging(TElement element, TValue oldValue, TValue newValue) { }

		/// <summary>Logs the change for undo and fires the change rules (inline ones right here, inside the setter).</summary>
		protected void ValueChanged(TElement element, TValue oldValue, TValue newValue)
		{
			Store store = element.Store;
			if (store.quiet) return;
			DomainPropertyInfo property = store.DomainDataDirectory.GetDomainProperty(DomainPropertyId);
			if (!property.IsCustomStorage) store.Log(() => SetValue(element, oldValue));
			OnValueChanged(element, oldValue, newValue);
		}

		/// <summary>Fires the change rules (inline ones right here); a handler whose change changes other properties tells of those too.</summary>
		protected virtual void OnValueChanged(TElement element, TValue oldValue, TValue newValue)
		{
			Store store = element.Store;
			DomainPropertyInfo property = store.DomainDataDirectory.GetDomainProperty(DomainPropertyId);
			store.RuleManager.Fire<ChangeRule>(element, r => r.ElementPropertyChanged(new ElementPropertyChangedEventArgs(element, property, oldValue)));
		}
	}
}
