// Stand-in for the modelling SDK's element groups and prototypes, merge into a target, and the visitor filters of the copy and delete closures, written from the callers in this code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public enum ClosureType { CopyClosure, DeleteClosure }
	public enum VisitorFilterResult { DoNotCare, Yes, Never, No }

	/// <summary>Passed to the filters; the stand-in's walks are plain loops, so it carries nothing.</summary>
	public class ElementWalker { }

	public interface IElementVisitorFilter
	{
		VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship);
		VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer);
	}

	/// <summary>Yes if any filter says Yes, else Never if any says Never (or No), else DoNotCare (then the role's own Propagates flag decides).</summary>
	public class ChainingElementVisitorFilter : IElementVisitorFilter
	{
		private readonly List<IElementVisitorFilter> filters = new List<IElementVisitorFilter>();
		public void AddFilter(IElementVisitorFilter filter) { filters.Add(filter); }

		private static VisitorFilterResult Combine(IEnumerable<VisitorFilterResult> results)
		{
			List<VisitorFilterResult> all = results.ToList();
			return all.Contains(VisitorFilterResult.Yes) ? VisitorFilterResult.Yes : all.Contains(VisitorFilterResult.Never) || all.Contains(VisitorFilterResult.No) ? VisitorFilterResult.Never : VisitorFilterResult.DoNotCare;
		}

		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return Combine(filters.Select(f => f.ShouldVisitRelationship(walker, sourceElement, sourceRoleInfo, domainRelationshipInfo, targetRelationship)));
		}

		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return Combine(filters.Select(f => f.ShouldVisitRolePlayer(walker, sourceElement, elementLink, targetDomainRole, targetRolePlayer)));
		}
	}

	public abstract class ProtoElementBase
	{
		public Guid ElementId { get; internal set; }
		public Guid DomainClassId { get; internal set; }
		internal List<PropertyAssignment> properties = new List<PropertyAssignment>();
	}

	public sealed class ProtoElement : ProtoElementBase { }

	public sealed class ProtoLink : ProtoElementBase
	{
		internal Guid[] roleIds = new Guid[2], playerIds = new Guid[2];
	}

	/// <summary>A store-free copy of an element group: what a toolbox item carries and a paste merges.</summary>
	public sealed class ElementGroupPrototype
	{
		internal readonly List<ProtoElementBase> protoElements = new List<ProtoElementBase>();
		internal readonly List<Guid> rootIds = new List<Guid>();
		internal IList<ProtoElementBase> RootProtoElements { get { return protoElements.Where(p => rootIds.Contains(p.ElementId)).ToList().AsReadOnly(); } }
	}

	public sealed class ElementGroup
	{
		internal readonly List<ModelElement> elements = new List<ModelElement>();
		internal readonly List<ModelElement> roots = new List<ModelElement>();

		public ElementGroup(Partition partition) { }
		public IList<ModelElement> Elements { get { return elements.AsReadOnly(); } }
		public IList<ModelElement> RootElements { get { return roots.AsReadOnly(); } }

		/// <summary>Adds the element as a root with, if asked, its embedded children and what the store's copy closure takes along.</summary>
		public void AddGraph(ModelElement element, bool addEmbeddedChildren)
		{
			roots.Add(element);
			IElementVisitorFilter filter = element.Store.GetClosureFilter(ClosureType.CopyClosure, new[] { element });
			Add(element, addEmbeddedChildren, filter);
			foreach (ElementLink link in element.Store.ElementDirectory.AllElements.OfType<ElementLink>())
				if (!elements.Contains(link) && link.players.All(elements.Contains)) elements.Add(link);
		}

		private void Add(ModelElement element, bool embedded, IElementVisitorFilter filter)
		{
			if (elements.Contains(element)) return;
			elements.Add(element);
			foreach (ElementLink link in element.links.ToList())
			{
				int me = link.players[0] == element ? 0 : 1;
				DomainRelationshipInfo rel = link.Relationship;
				DomainRoleInfo other = rel.DomainRoles[1 - me];
				bool follow = embedded && rel.IsEmbedding && me == 0;
				VisitorFilterResult r = filter.ShouldVisitRolePlayer(null, element, link, other, link.players[1 - me]);
				if (follow || r == VisitorFilterResult.Yes || (r == VisitorFilterResult.DoNotCare && other.PropagatesCopy))
					Add(link.players[1 - me], embedded, filter);
			}
		}

		public void Add(ModelElement element) { if (!elements.Contains(element)) elements.Add(element); }
		public void MarkAsRoot(ModelElement element) { if (!roots.Contains(element)) roots.Add(element); }

		public ElementGroupPrototype CreatePrototype()
		{
			ElementGroupPrototype p = new ElementGroupPrototype();
			foreach (ModelElement e in elements)
			{
				DomainClassInfo info = e.GetDomainClass();
				ProtoElementBase proto = e is ElementLink ? (ProtoElementBase)new ProtoLink() : new ProtoElement();
				proto.ElementId = e.Id; proto.DomainClassId = info.Id;
				foreach (DomainPropertyInfo prop in info.AllDomainProperties.Where(x => !x.IsCustomStorage))
					proto.properties.Add(new PropertyAssignment(prop.Id, prop.GetValue(e)));
				ElementLink link = e as ElementLink;
				if (link != null)
					for (int i = 0; i < 2; i++) { ((ProtoLink)proto).roleIds[i] = link.Relationship.DomainRoles[i].Id; ((ProtoLink)proto).playerIds[i] = link.players[i].Id; }
				p.protoElements.Add(proto);
			}
			p.rootIds.AddRange(roots.Select(r => r.Id));
			return p;
		}
	}

	public abstract partial class ModelElement
	{
		// Merge hooks; the parts override them.
		protected virtual bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype) { return false; }
		protected virtual void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup) { }
		protected virtual void MergeDisconnect(ModelElement sourceElement) { }

		/// <summary>The element a drop on this one merges into (a shape gives its subject).</summary>
		internal virtual ModelElement MergeTarget { get { return this; } }

		public bool CanMergeElementGroupPrototype(ElementGroupPrototype prototype)
		{
			ModelElement target = MergeTarget;
			return prototype.RootProtoElements.All(r => target.CanMerge(r, prototype));
		}

		/// <summary>
		/// The merge of a toolbox item or a copied group: refused (null) unless CanMerge accepts every root;
		/// otherwise the prototype's elements and links are made anew in this element's partition, each root is
		/// related to the target by MergeRelate, and new elements with an empty name get a unique one.
		/// </summary>
		public ElementGroup MergeElementGroupPrototype(ElementGroupPrototype prototype)
		{
			ModelElement target = MergeTarget;
			if (!target.CanMergeElementGroupPrototype(prototype)) return null;
			ElementGroup group = new ElementGroup(target.Partition);
			Dictionary<Guid, ModelElement> made = new Dictionary<Guid, ModelElement>();
			ElementFactory factory = target.Store.ElementFactory;
			foreach (ProtoElement p in prototype.protoElements.OfType<ProtoElement>())
				group.elements.Add(made[p.ElementId] = factory.CreateElement(target.Partition, p.DomainClassId, p.properties.ToArray()));
			foreach (ProtoLink p in prototype.protoElements.OfType<ProtoLink>())
				group.elements.Add(made[p.ElementId] = factory.CreateElementLink(target.Partition, p.DomainClassId,
					new[] { new RoleAssignment(p.roleIds[0], made[p.playerIds[0]]), new RoleAssignment(p.roleIds[1], made[p.playerIds[1]]) }, p.properties.ToArray()));
			foreach (Guid id in prototype.rootIds)
			{
				group.roots.Add(made[id]);
				made[id].DroppedOn = this as Diagrams.ShapeElement;
			}
			target.MergeGroup(group);
			return group;
		}

		/// <summary>Merges a group of elements already in the store: each root is related to this element, and elements without a name get one.</summary>
		internal void MergeGroup(ElementGroup group)
		{
			foreach (ModelElement root in group.RootElements) MergeRelate(root, group);
			foreach (ModelElement e in group.Elements)
			{
				DomainPropertyInfo name = e.GetDomainClass().NameDomainProperty;
				if (name != null && string.IsNullOrEmpty(name.GetValue(e) as string)) DomainClassInfo.SetUniqueName(e);
			}
		}
	}
}
