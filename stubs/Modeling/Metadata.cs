// Stand-in for the modelling SDK's domain models and domain metadata (classes, relationships, roles, properties), read from each domain model's type, property and role tables and their attributes; written from the callers in this code.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
	public abstract class DomainModel
	{
		protected DomainModel(Store store, Guid id) { Id = id; }
		public Guid Id { get; private set; }

		protected virtual Type[] GetGeneratedDomainModelTypes() { return Type.EmptyTypes; }
		protected virtual Type[] GetCustomDomainModelTypes() { return Type.EmptyTypes; }
		protected virtual DomainMemberInfo[] GetGeneratedDomainProperties() { return new DomainMemberInfo[0]; }
		protected virtual DomainRolePlayerInfo[] GetGeneratedDomainRoles() { return new DomainRolePlayerInfo[0]; }
		internal IEnumerable<Type> Types { get { return GetGeneratedDomainModelTypes().Concat(GetCustomDomainModelTypes()); } }
		internal DomainMemberInfo[] Properties { get { return GetGeneratedDomainProperties(); } }
		internal DomainRolePlayerInfo[] Roles { get { return GetGeneratedDomainRoles(); } }

		public virtual ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
		{
			return (ModelElement)Activator.CreateInstance(elementType, partition, propertyAssignments);
		}

		public virtual ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			return (ElementLink)Activator.CreateInstance(elementLinkType, partition, roleAssignments, propertyAssignments);
		}

		public virtual System.Resources.ResourceManager ResourceManager { get { return null; } }
		public virtual IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements) { return null; }

		// The property and role tables of a domain model, nested in DomainModel as the callers name them.
		public sealed class DomainMemberInfo
		{
			public DomainMemberInfo(Type implementationClass, string propertyName, Guid domainPropertyId, Type propertyHandlerType)
			{
				ImplementationClass = implementationClass; PropertyName = propertyName; DomainPropertyId = domainPropertyId; PropertyHandlerType = propertyHandlerType;
			}
			internal Type ImplementationClass, PropertyHandlerType; internal string PropertyName; internal Guid DomainPropertyId;
		}

		public sealed class DomainRolePlayerInfo
		{
			public DomainRolePlayerInfo(Type implementationClass, string propertyName, Guid domainRoleId)
			{
				ImplementationClass = implementationClass; PropertyName = propertyName; DomainRoleId = domainRoleId;
			}
			internal Type ImplementationClass; internal string PropertyName; internal Guid DomainRoleId;
		}
	}

	public abstract class DomainObjectInfo
	{
		public Guid Id { get; internal set; }
		public string Name { get; internal set; }
		public override string ToString() { return Name; }
	}

	public sealed class DomainModelInfo : DomainObjectInfo
	{
		internal DomainModel model;
	}

	public partial class DomainClassInfo : DomainObjectInfo
	{
		internal readonly List<DomainPropertyInfo> localProperties = new List<DomainPropertyInfo>();
		internal DomainDataDirectory directory;

		public Type ImplementationClass { get; internal set; }
		public DomainModelInfo DomainModel { get; internal set; }
		public DomainClassInfo BaseDomainClass { get; internal set; }

		public bool IsDerivedFrom(Guid domainClassId)
		{
			for (DomainClassInfo c = this; c != null; c = c.BaseDomainClass) if (c.Id == domainClassId) return true;
			return false;
		}

		public ReadOnlyCollection<DomainClassInfo> AllDescendants
		{
			get { return directory.classes.Values.Where(c => c != this && c.IsDerivedFrom(Id)).ToList().AsReadOnly(); }
		}

		public IEnumerable<DomainPropertyInfo> AllDomainProperties
		{
			get { return (BaseDomainClass == null ? Enumerable.Empty<DomainPropertyInfo>() : BaseDomainClass.AllDomainProperties).Concat(localProperties); }
		}

		public DomainPropertyInfo NameDomainProperty { get { return AllDomainProperties.FirstOrDefault(p => p.IsElementName); } }

		/// <summary>The element that embeds this one (the source of its embedding link), or null.</summary>
		public static ModelElement FindEmbeddingElement(ModelElement element)
		{
			if (element == null) return null;
			ElementLink link = element.links.FirstOrDefault(l => l.Relationship.IsEmbedding && l.players[1] == element);
			return link == null ? null : link.players[0];
		}

		public static bool HasNameProperty(ModelElement element) { return element.GetDomainClass().NameDomainProperty != null; }

		/// <summary>Gives the element its class name with the first number no other element of the class has.</summary>
		public static void SetUniqueName(ModelElement element)
		{
			DomainClassInfo info = element.GetDomainClass();
			DomainPropertyInfo name = info.NameDomainProperty;
			// This counts every element of exactly this class anywhere in the store, so subclasses
			// are ignored. The SDK's element name provider makes the name unique only among the
			// element's siblings under its embedding parent.
			HashSet<object> taken = new HashSet<object>(element.Store.ElementDirectory.AllElements.Where(e => e != element && e.GetDomainClass() == info).Select(e => name.GetValue(e)));
			int n = 1;
			while (taken.Contains(info.Name + n)) n++;
			name.SetValue(element, info.Name + n);
		}
	}

	public sealed class DomainRelationshipInfo : DomainClassInfo
	{
		internal readonly List<DomainRoleInfo> roles = new List<DomainRoleInfo>();
		public bool IsEmbedding { get; internal set; }
		public IList<DomainRoleInfo> DomainRoles { get { return roles.Count > 0 || BaseDomainClass == null ? roles : ((DomainRelationshipInfo)BaseDomainClass).DomainRoles; } }
		internal int IndexOf(Guid roleId) { return DomainRoles[0].Is(roleId) ? 0 : DomainRoles[1].Is(roleId) ? 1 : -1; }
	}

	public sealed partial class DomainPropertyInfo : DomainObjectInfo
	{
		internal DomainPropertyValueHandler handler;
		public DomainClassInfo DomainClass { get; internal set; }
		public Type PropertyType { get; internal set; }
		public bool IsCustomStorage { get; internal set; }
		public bool IsElementName { get; internal set; }
		public object GetValue(ModelElement element) { return handler.GetValueAsObject(element); }
		public void SetValue(ModelElement element, object value) { handler.SetValueAsObject(element, value); }
	}

	public sealed class DomainRoleInfo : DomainObjectInfo
	{
		public DomainRelationshipInfo DomainRelationship { get; internal set; }
		public DomainClassInfo RolePlayer { get; internal set; }
		public bool IsSource { get; internal set; }
		public bool PropagatesDelete { get; internal set; }
		public bool PropagatesCopy { get; internal set; }
		public DomainRoleInfo OppositeDomainRole { get { return DomainRelationship.DomainRoles[IsSource ? 1 : 0]; } }
		internal DomainRoleInfo BaseRole;

		/// <summary>True for this role's id and for the id of a base relationship's role that it overrides.</summary>
		internal bool Is(Guid roleId) { return Id == roleId || (BaseRole != null && BaseRole.Is(roleId)); }

		internal static ModelElement Opposite(ElementLink link, Guid roleId) { return link.players[1 - link.Relationship.IndexOf(roleId)]; }

		public static ModelElement GetRolePlayer(ElementLink link, Guid domainRoleId) { return link.players[link.Relationship.IndexOf(domainRoleId)]; }
		public static void SetRolePlayer(ElementLink link, Guid domainRoleId, ModelElement rolePlayer) { link.SetPlayer(link.Relationship.IndexOf(domainRoleId), rolePlayer); }

		/// <summary>Keeps the moniker of a role player read from a file, to be resolved once all elements are read.</summary>
		public static void SetRolePlayerMoniker(ElementLink link, Guid domainRoleId, Moniker moniker) { link.monikers[link.Relationship.IndexOf(domainRoleId)] = moniker; }

		/// <summary>The links (of type T or derived) in which the element plays the role or a role derived from it.</summary>
		public static ReadOnlyCollection<T> GetElementLinks<T>(ModelElement element, Guid domainRoleId) where T : ElementLink
		{
			return element.links.OfType<T>().Where(l => { int i = l.Relationship.IndexOf(domainRoleId); return i >= 0 && l.players[i] == element; }).Distinct().ToList().AsReadOnly();
		}

		public static ReadOnlyCollection<ElementLink> GetAllElementLinks(ModelElement element) { return element.links.Distinct().ToList().AsReadOnly(); }

		public static ModelElement GetLinkedElement(ModelElement element, Guid domainRoleId)
		{
			ElementLink link = GetElementLinks<ElementLink>(element, domainRoleId).FirstOrDefault();
			return link == null ? null : Opposite(link, domainRoleId);
		}

		/// <summary>Replaces the element's link in the role; null only removes it (the players stay).</summary>
		public static void SetLinkedElement(ModelElement element, Guid domainRoleId, ModelElement rolePlayer)
		{
			foreach (ElementLink link in GetElementLinks<ElementLink>(element, domainRoleId))
				link.Delete(link.Relationship.DomainRoles[0].Id, link.Relationship.DomainRoles[1].Id);
			if (rolePlayer != null) CreateLink(element, domainRoleId, rolePlayer);
		}

		internal static ElementLink CreateLink(ModelElement element, Guid domainRoleId, ModelElement rolePlayer)
		{
			DomainRoleInfo role = element.Store.DomainDataDirectory.GetDomainRole(domainRoleId);
			return element.Store.ElementFactory.CreateElementLink(element.Partition, role.DomainRelationship.Id,
				new[] { new RoleAssignment(role.Id, element), new RoleAssignment(role.OppositeDomainRole.Id, rolePlayer) }, new PropertyAssignment[0]);
		}
	}

	/// <summary>All metadata of a store, built once from its domain models.</summary>
	public sealed partial class DomainDataDirectory
	{
		internal readonly Dictionary<Type, DomainClassInfo> classes = new Dictionary<Type, DomainClassInfo>();
		private readonly Dictionary<Guid, DomainObjectInfo> byId = new Dictionary<Guid, DomainObjectInfo>();

		internal DomainDataDirectory(Store store)
		{
			const BindingFlags declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (DomainModel m in store.domainModels)
			{
				DomainModelInfo mi = new DomainModelInfo { Id = m.Id, Name = m.GetType().Name, model = m };
				byId[m.Id] = mi;
				foreach (Type t in m.Types.Where(t => typeof(ModelElement).IsAssignableFrom(t)))
				{
					DomainRelationshipAttribute ra = (DomainRelationshipAttribute)Attribute.GetCustomAttribute(t, typeof(DomainRelationshipAttribute), false);
					DomainClassInfo c = typeof(ElementLink).IsAssignableFrom(t)
						? new DomainRelationshipInfo { IsEmbedding = ra != null && ra.IsEmbedding }
						: new DomainClassInfo();
					c.Id = IdOf(t); c.Name = t.Name; c.ImplementationClass = t; c.DomainModel = mi; c.directory = this;
					classes[t] = c; byId[c.Id] = c;
				}
			}
			foreach (DomainClassInfo c in classes.Values)
			{
				Type b = c.ImplementationClass.BaseType;
				while (b != null && !classes.ContainsKey(b)) b = b.BaseType;
				if (b != null) c.BaseDomainClass = classes[b];
			}
			foreach (DomainModel m in store.domainModels)
			{
				foreach (DomainModel.DomainMemberInfo p in m.Properties)
				{
					PropertyInfo pi = p.ImplementationClass.GetProperty(p.PropertyName, declared);
					DomainPropertyAttribute pa = (DomainPropertyAttribute)Attribute.GetCustomAttribute(pi, typeof(DomainPropertyAttribute));
					DomainPropertyInfo info = new DomainPropertyInfo
					{
						Id = p.DomainPropertyId, Name = p.PropertyName, DomainClass = classes[p.ImplementationClass], PropertyType = pi.PropertyType,
						IsCustomStorage = pa != null && pa.Kind == DomainPropertyKind.CustomStorage,
						IsElementName = Attribute.IsDefined(pi, typeof(ElementNameAttribute)),
						handler = (DomainPropertyValueHandler)p.PropertyHandlerType.GetField("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null),
					};
					info.DomainClass.localProperties.Add(info);
					byId[info.Id] = info;
				}
				foreach (DomainModel.DomainRolePlayerInfo r in m.Roles)
				{
					PropertyInfo pi = r.ImplementationClass.GetProperty(r.PropertyName, declared);
					DomainRoleAttribute a = (DomainRoleAttribute)Attribute.GetCustomAttribute(pi, typeof(DomainRoleAttribute));
					DomainRelationshipInfo rel = (DomainRelationshipInfo)classes[r.ImplementationClass];
					DomainRoleInfo role = new DomainRoleInfo
					{
						Id = r.DomainRoleId, Name = r.PropertyName, DomainRelationship = rel, IsSource = a.Order == DomainRoleOrder.Source,
						PropagatesDelete = a.PropagatesDelete, PropagatesCopy = a.PropagatesCopy,
					};
					DomainClassInfo player;
					classes.TryGetValue(a.RolePlayer ?? pi.PropertyType, out player);
					role.RolePlayer = player;
					rel.roles.Add(role);
					byId[role.Id] = role;
				}
			}
			foreach (DomainRelationshipInfo rel in classes.Values.OfType<DomainRelationshipInfo>())
				rel.roles.Sort((x, y) => y.IsSource.CompareTo(x.IsSource));
			foreach (DomainRelationshipInfo rel in classes.Values.OfType<DomainRelationshipInfo>())
			{
				DomainRelationshipInfo b = rel.BaseDomainClass as DomainRelationshipInfo;
				if (b != null && rel.roles.Count == 2)
					foreach (DomainRoleInfo role in rel.roles) role.BaseRole = b.DomainRoles[role.IsSource ? 0 : 1];
			}
		}

		internal static Guid IdOf(Type t)
		{
			DomainObjectIdAttribute a = (DomainObjectIdAttribute)Attribute.GetCustomAttribute(t, typeof(DomainObjectIdAttribute), true); // a class without one of its own has its base's
			if (a == null) return new Guid(((DomainRelationshipAttribute)Attribute.GetCustomAttribute(t, typeof(DomainRelationshipAttribute), false)).DomainObjectId);
			return a.Id;
		}

		public DomainClassInfo GetDomainClass(Guid domainClassId) { return (DomainClassInfo)byId[domainClassId]; }
		public DomainClassInfo GetDomainClass(Type implementationClass) { return classes[implementationClass]; }
		public DomainRoleInfo GetDomainRole(Guid domainRoleId) { return (DomainRoleInfo)byId[domainRoleId]; }
		public DomainPropertyInfo GetDomainProperty(Guid domainPropertyId) { return (DomainPropertyInfo)byId[domainPropertyId]; }
	}
}
