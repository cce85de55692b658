using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
#region Metaclass
/// <summary>
/// Metaclass for DSL ClassHasAttributes - dorbevo.Modelling.ClassDiagrams.ClassHasAttributes .
/// </summary>
[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
[CLSCompliant(true)]
[DomainObjectId("1fcefa50-b03f-4d9d-b156-096aaa2192c8")]
[DomainRelationship(IsEmbedding=true)]
public class ClassHasAttributes : ElementLink
{
	#region Constructor
	/// <summary>
	/// The ClassHasAttributes metaclass has an embedding relationship with ModelClass as its source and ModelAttribute as its target.
	/// Instances of ModelClass are obtained by calling the GetLinksToAttributes method. 
	/// Instances of ModelAttribute are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="source">Value for the 'ModelClass' role of type ModelClass</param>
	/// <param name="target">Value for the 'Attribute' role of type ModelAttribute</param>
	public ClassHasAttributes(ModelClass source, ModelAttribute target)
		: base(source == null ? null : source.Partition, new RoleAssignment[]{
		  new RoleAssignment( ModelClassDomainRoleId, source),
		  new RoleAssignment( AttributeDomainRoleId, target)}, null)
	{
	}

	/// <summary>
	/// The ClassHasAttributes metaclass has an embedding relationship.
	/// Instances of ModelClass are obtained by calling the GetLinksToAttributes method. 
	/// Instances of ModelAttribute are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="store">Store where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link, for example "new RoleAssignment( ClassHasAttributes.ModelClassDomainRoleId, myModelClass), new RoleAssignment( ClassHasAttributes.AttributeDomainRoleId, myAttribute)".</param>
	public ClassHasAttributes(Store store, params RoleAssignment[] roleAssignments)
		: this((store == null ? null : store.DefaultPartition), roleAssignments, null)
	{
	}

	/// <summary>
	/// The ClassHasAttributes metaclass has an embedding relationship.
	/// Instances of ModelClass are obtained by calling the GetLinksToAttributes method. 
	/// Instances of ModelAttribute are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="store">Store where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link.</param>
	/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
	public ClassHasAttributes(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		: this((store == null ? null : store.DefaultPartition), roleAssignments, propertyAssignments)
	{
	}
	
	/// <summary>
	/// The ClassHasAttributes metaclass has an embedding relationship.
	/// Instances of ModelClass are obtained by calling the GetLinksToAttributes method. 
	/// Instances of ModelAttribute are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="partition">Partition where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link, for example "new RoleAssignment( ClassHasAttributes.ModelClassDomainRoleId, myModelClass), new RoleAssignment( ClassHasAttributes.AttributeDomainRoleId, myAttribute)".</param>
	public ClassHasAttributes(Partition partition, params RoleAssignment[] roleAssignments)
		: this(partition, roleAssignments, null)
	{
	}

	/// <summary>
	/// The ClassHasAttributes metaclass has an embedding relationship.
	/// Instances of ModelClass are obtained by calling the GetLinksToAttributes method. 
	/// Instances of ModelAttribute are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="partition">Partition where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link.</param>
	/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
	public ClassHasAttributes(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		: base(partition, roleAssignments, propertyAssignments)
	{
	}
	#endregion
	#region Role properties

	#region ModelClassPropertyHandler

	/// <summary>
	/// DomainRole 'ModelClass' (Source) of relationship ClassHasAttributes.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes/ModelClass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes/ModelClass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainRole(DomainRoleOrder.Source, PropertyName="Attributes", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
	[DomainObjectId("f4019c94-d3cc-4ded-8c63-6194a18d1ab1")]
	public virtual ModelClass ModelClass
	{
		[DebuggerStepThrough]
		get
		{
			// A direct cast is used here, unlike the "as" cast in GetModelClass. If the role
			// player is not a ModelClass, this throws instead of returning null.
			return (ModelClass)DomainRoleInfo.GetRolePlayer(this, ClassHasAttributes.ModelClassDomainRoleId);
		}
		[DebuggerStepThrough]
		set
		{
			// Assigning this reattaches the link to a different class through the store. The role
			// id must match the DomainObjectId on this property.
			DomainRoleInfo.SetRolePlayer(this, ClassHasAttributes.ModelClassDomainRoleId, value);
		}
	}
	
	/// <summary>
	/// Gets the instance of <see cref="ModelClass"/> attached to this <see cref="ModelAttribute"/> instance through the <see cref="ClassHasAttributes.ModelClass"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	[DebuggerStepThrough]
	public static ModelClass GetModelClass(ModelAttribute element)
	{
		// The attribute's own role id is passed, not the ModelClass role id, because the lookup
		// starts from the element that plays the Attribute role. With the wrong id it would search
		// from the wrong end and find nothing. The "as" cast returns null when the attribute has
		// no owning class.
		return DomainRoleInfo.GetLinkedElement(element, ClassHasAttributes.AttributeDomainRoleId) as ModelClass;
	}
	
	/// <summary>
	/// Sets the instance of <see cref="ModelClass"/> attached to this <see cref="ModelAttribute"/> instance through the <see cref="ClassHasAttributes.ModelClass"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	/// <param name="newModelClass">New <see cref="ModelClass"/> to attach.</param>
	[DebuggerStepThrough]
	public static void SetModelClass(ModelAttribute element, ModelClass newModelClass)
	{
		// The attribute's own role id selects which end is reassigned. The Attribute role has
		// multiplicity One, so the attribute ends up with exactly one owning class. Any existing
		// ClassHasAttributes link is replaced rather than added to.
		DomainRoleInfo.SetLinkedElement(element, ClassHasAttributes.AttributeDomainRoleId, newModelClass);
	}
	#endregion
	#region AttributePropertyHandler

	/// <summary>
	/// DomainRole 'Attribute' (Target) of relationship ClassHasAttributes.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes/Attribute.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes/Attribute.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainRole(DomainRoleOrder.Target, PropertyName="ModelClass", PropagatesDelete=true, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
	[DomainObjectId("4707b0c0-a238-4953-88bd-3383b71d7a3c")]
	public virtual ModelAttribute Attribute
	{
		[DebuggerStepThrough]
		get
		{
			// A direct cast is used, so a role player of another type throws rather than yielding
			// null.
			return (ModelAttribute)DomainRoleInfo.GetRolePlayer(this, ClassHasAttributes.AttributeDomainRoleId);
		}
		[DebuggerStepThrough]
		set
		{
			// Replacing the target moves this link to another attribute. The Attribute role keeps
			// its One multiplicity, so each attribute still has a single owner.
			DomainRoleInfo.SetRolePlayer(this, ClassHasAttributes.AttributeDomainRoleId, value);
		}
	}
	
	/// <summary>
	/// Gets the list of instances of <see cref="ModelAttribute"/> attached to this <see cref="ModelClass"/> instance through the <see cref="ClassHasAttributes.Attribute"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	[DebuggerStepThrough]
	public static LinkedElementCollection<ModelAttribute> GetAttributes(ModelClass element)
	{
		// A fresh collection is built on each call, but it is a live view over the class's current
		// links rather than a snapshot. The ModelClass role id is passed because the given element
		// plays the source side of the link.
		return new LinkedElementCollection<ModelAttribute>(element, ClassHasAttributes.ModelClassDomainRoleId);
	}
	#endregion
	#region Static methods

	/// <summary>
	/// Returns a list of all ClassHasAttributes instances where ModelClass = modelClassInstance.
	/// </summary>
	/// <param name="modelClassInstance">
	/// ModelClass instance to use for searching.
	/// Cannot be null.
	/// </param>
	[DebuggerStepThrough]
	public static global::System.Collections.ObjectModel.ReadOnlyCollection<ClassHasAttributes> GetLinksToAttributes(ModelClass modelClassInstance)
	{
		return DomainRoleInfo.GetElementLinks<ClassHasAttributes>(modelClassInstance, ClassHasAttributes.ModelClassDomainRoleId);
	}

	/// <summary>
	/// Returns the ClassHasAttributes instance where Attribute = attributeInstance.
	/// </summary>
	/// <param name="attributeInstance">
	/// Attribute to use for searching. Cannot be null.
	/// </param>
	[DebuggerStepThrough]
	public static ClassHasAttributes GetLinkToModelClass(ModelAttribute attributeInstance)
	{
		// The Attribute role is declared with Multiplicity.One, so an attribute plays it in at
		// most one link.
		global::System.Collections.Generic.IList<ClassHasAttributes> links = DomainRoleInfo.GetElementLinks<ClassHasAttributes>(attributeInstance, ClassHasAttributes.AttributeDomainRoleId);
		// Taking the first entry is enough because of that multiplicity. An empty list means the
		// attribute is not linked to a class, and the caller then gets null.
		return (links.Count == 0) ? null : links[0];
	}

	/// <summary>
	/// Returns a list of all ClassHasAttributes instances where source = ModelClass
	/// and target = Attribute.
	/// </summary>
	/// <param name="source">Instance to use for ModelClass when searching. Cannot be null.</param>
	/// <param name="target">Instance to use for Attribute when searching. Cannot be null.</param>
	[DebuggerStepThrough]
	public static global::System.Collections.ObjectModel.ReadOnlyCollection<ClassHasAttributes> GetLinks(ModelClass source, ModelAttribute target)
	{
		// A new list is built for each call, so the returned collection does not change when links
		// are later added or removed.
		global::System.Collections.Generic.List<ClassHasAttributes> resultCollection = new global::System.Collections.Generic.List<ClassHasAttributes>();
		// Only the links owned by the source are scanned, so the cost grows with the number of
		// attributes on that class.
		global::System.Collections.Generic.IList<ClassHasAttributes> linkCollection = DomainRoleInfo.GetElementLinks<ClassHasAttributes>(source, ClassHasAttributes.ModelClassDomainRoleId);
		foreach (ClassHasAttributes link in linkCollection)
		{
			// target is dereferenced only inside the loop. A null target therefore throws only
			// when the source has at least one link; with no links the result is simply empty.
			if (target.Equals(link.Attribute))
			{
				resultCollection.Add(link);
			}
		}
		// The list is wrapped as read-only, so callers cannot add to or remove from the result.
		// Given the target multiplicity, it holds at most one link.
		return resultCollection.AsReadOnly();
	}

	/// <summary>
	/// Returns the ClassHasAttributes instance where source = ModelClass
	/// and target = Attribute.
	/// </summary>
	/// <param name="source">Instance to use for ModelClass when searching. Cannot be null.</param>
	/// <param name="target">Instance to use for Attribute when searching. Cannot be null.</param>
	[DebuggerStepThrough]
	public static ClassHasAttributes GetLink(ModelClass source, ModelAttribute target)
	{
		// This uses the same scan as GetLinks but stops at the first match. It returns null when
		// the pair is not linked.
		global::System.Collections.Generic.IList<ClassHasAttributes> linkCollection = DomainRoleInfo.GetElementLinks<ClassHasAttributes>(source, ClassHasAttributes.ModelClassDomainRoleId);
		foreach (ClassHasAttributes link in linkCollection)
		{
			// The same dereference rule as in GetLinks applies: a null target throws only when
			// there is at least one link to compare against.
			if (target.Equals(link.Attribute))
			{
				return link;
			}
		}
		// Reached when the source has no links or none of them points at target.
		return null;
	}
	#endregion
	#endregion
	#region Ids

	/// <summary>
	/// ClassHasAttributes domain class Id.
	/// </summary>
	public static readonly global::System.Guid DomainClassId = new global::System.Guid("1fcefa50-b03f-4d9d-b156-096aaa2192c8");

	/// <summary>
	/// ModelClass domain role Id.
	/// </summary>
	public static readonly global::System.Guid ModelClassDomainRoleId = new global::System.Guid("f4019c94-d3cc-4ded-8c63-6194a18d1ab1");

	/// <summary>
	/// Attribute domain role Id.
	/// </summary>
	public static readonly global::System.Guid AttributeDomainRoleId = new global::System.Guid("4707b0c0-a238-4953-88bd-3383b71d7a3c");
	#endregion
}
#endregion
#region Metaclass
/// <summary>
/// Metaclass for DSL ModelRootHasComments - dorbevo.Modelling.ClassDiagrams.ModelRootHasComments .
/// </summary>
[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
[CLSCompliant(true)]
[DomainObjectId("aecce303-0af2-4198-89be-3521f00d43a4")]
[DomainRelationship(IsEmbedding=true)]
public class ModelRootHasComments : ElementLink
{
	#region Constructor
	/// <summary>
	/// The ModelRootHasComments metaclass has an embedding relationship with ModelRoot as its source and Comment as its target.
	/// Instances of ModelRoot are obtained by calling the GetLinksToComments method. 
	/// Instances of Comment are obtained by calling the GetLinkToModelRoot method.
	/// </summary>
	/// <param name="source">Value for the 'ModelRoot' role of type ModelRoot</param>
	/// <param name="target">Value for the 'Comment' role of type Comment</param>
	public ModelRootHasComments(ModelRoot source, Comment target)
		: base(source == null ? null : source.Partition, new RoleAssignment[]{
		  new RoleAssignment( ModelRootDomainRoleId, source),
		  new RoleAssignment( CommentDomainRoleId, target)}, null)
	{
	}

	/// <summary>
	/// The ModelRootHasComments metaclass has an embedding relationship.
	/// Instances of ModelRoot are obtained by calling the GetLinksToComments method. 
	/// Instances of Comment are obtained by calling the GetLinkToModelRoot method.
	/// </summary>
	/// <param name="store">Store where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link, for example "new RoleAssignment( ModelRootHasComments.ModelRootDomainRoleId, myModelRoot), new RoleAssignment( ModelRootHasComments.CommentDomainRoleId, myComment)".</param>
	public ModelRootHasComments(Store store, params RoleAssignment[] roleAssignments)
		: this((store == null ? null : store.DefaultPartition), roleAssignments, null)
	{
	}

	/// <summary>
	/// The ModelRootHasComments metaclass has an embedding relationship.
	/// Instances of ModelRoot are obtained by calling the GetLinksToComments method. 
	/// Instances of Comment are obtained by calling the GetLinkToModelRoot method.
	/// </summary>
	/// <param name="store">Store where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link.</param>
	/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
	public ModelRootHasComments(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		: this((store == null ? null : store.DefaultPartition), roleAssignments, propertyAssignments)
	{
	}
	
	/// <summary>
	/// The ModelRootHasComments metaclass has an embedding relationship.
	/// Instances of ModelRoot are obtained by calling the GetLinksToComments method. 
	/// Instances of Comment are obtained by calling the GetLinkToModelRoot method.
	/// </summary>
	/// <param name="partition">Partition where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link, for example "new RoleAssignment( ModelRootHasComments.ModelRootDomainRoleId, myModelRoot), new RoleAssignment( ModelRootHasComments.CommentDomainRoleId, myComment)".</param>
	public ModelRootHasComments(Partition partition, params RoleAssignment[] roleAssignments)
		: this(partition, roleAssignments, null)
	{
	}

	/// <summary>
	/// The ModelRootHasComments metaclass has an embedding relationship.
	/// Instances of ModelRoot are obtained by calling the GetLinksToComments method. 
	/// Instances of Comment are obtained by calling the GetLinkToModelRoot method.
	/// </summary>
	/// <param name="partition">Partition where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link.</param>
	/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
	public ModelRootHasComments(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		: base(partition, roleAssignments, propertyAssignments)
	{
	}
	#endregion
	#region Role properties

	#region ModelRootPropertyHandler

	/// <summary>
	/// DomainRole 'ModelRoot' (Source) of relationship ModelRootHasComments.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/ModelRoot.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/ModelRoot.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainRole(DomainRoleOrder.Source, PropertyName="Comments", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
	[DomainObjectId("aaf63b98-0153-429f-9b7b-49b8359da1af")]
	public virtual ModelRoot ModelRoot
	{
		[DebuggerStepThrough]
		get
		{
			// A direct cast throws if the role player is not a ModelRoot.
			return (ModelRoot)DomainRoleInfo.GetRolePlayer(this, ModelRootHasComments.ModelRootDomainRoleId);
		}
		[DebuggerStepThrough]
		set
		{
			// The id must agree with the DomainObjectId on this property, or the store will
			// address a different role.
			DomainRoleInfo.SetRolePlayer(this, ModelRootHasComments.ModelRootDomainRoleId, value);
		}
	}
	
	/// <summary>
	/// Gets the instance of <see cref="ModelRoot"/> attached to this <see cref="Comment"/> instance through the <see cref="ModelRootHasComments.ModelRoot"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	[DebuggerStepThrough]
	public static ModelRoot GetModelRoot(Comment element)
	{
		// The comment's own role id is passed because the comment plays the target side of the
		// link. The "as" cast gives null when the comment has no root.
		return DomainRoleInfo.GetLinkedElement(element, ModelRootHasComments.CommentDomainRoleId) as ModelRoot;
	}
	
	/// <summary>
	/// Sets the instance of <see cref="ModelRoot"/> attached to this <see cref="Comment"/> instance through the <see cref="ModelRootHasComments.ModelRoot"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	/// <param name="newModelRoot">New <see cref="ModelRoot"/> to attach.</param>
	[DebuggerStepThrough]
	public static void SetModelRoot(Comment element, ModelRoot newModelRoot)
	{
		// The Comment role is declared ZeroOne. Setting a new root replaces any existing link
		// instead of adding a second one.
		DomainRoleInfo.SetLinkedElement(element, ModelRootHasComments.CommentDomainRoleId, newModelRoot);
	}
	#endregion
	#region CommentPropertyHandler

	/// <summary>
	/// DomainRole 'Comment' (Target) of relationship ModelRootHasComments.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/Comment.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainRole(DomainRoleOrder.Target, PropertyName="ModelRoot", PropagatesDelete=true, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
	[DomainObjectId("7e6c4537-1200-42dd-82aa-3220aa5923fc")]
	public virtual Comment Comment
	{
		[DebuggerStepThrough]
		get
		{
			// A direct cast throws if the role player is not a Comment.
			return (Comment)DomainRoleInfo.GetRolePlayer(this, ModelRootHasComments.CommentDomainRoleId);
		}
		[DebuggerStepThrough]
		set
		{
			// Reassigning the target moves this link to another comment while ZeroOne is kept per
			// comment.
			DomainRoleInfo.SetRolePlayer(this, ModelRootHasComments.CommentDomainRoleId, value);
		}
	}
	
	/// <summary>
	/// Gets the list of instances of <see cref="Comment"/> attached to this <see cref="ModelRoot"/> instance through the <see cref="ModelRootHasComments.Comment"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	[DebuggerStepThrough]
	public static LinkedElementCollection<Comment> GetComments(ModelRoot element)
	{
		// This is a live view keyed by the root's role id. Adding a comment through it creates the
		// ModelRootHasComments link.
		return new LinkedElementCollection<Comment>(element, ModelRootHasComments.ModelRootDomainRoleId);
	}
	#endregion
	#region Static methods

	/// <summary>
	/// Returns a list of all ModelRootHasComments instances where ModelRoot = modelRootInstance.
	/// </summary>
	/// <param name="modelRootInstance">
	/// ModelRoot instance to use for searching.
	/// Cannot be null.
	/// </param>
	[DebuggerStepThrough]
	public static global::System.Collections.ObjectModel.ReadOnlyCollection<ModelRootHasComments> GetLinksToComments(ModelRoot modelRootInstance)
	{
		// Returns all comment links of the root. The result is empty when the root holds no
		// comments.
		return DomainRoleInfo.GetElementLinks<ModelRootHasComments>(modelRootInstance, ModelRootHasComments.ModelRootDomainRoleId);
	}

	/// <summary>
	/// Returns the ModelRootHasComments instance where Comment = commentInstance.
	/// </summary>
	/// <param name="commentInstance">
	/// Comment to use for searching. Cannot be null.
	/// </param>
	[DebuggerStepThrough]
	public static ModelRootHasComments GetLinkToModelRoot(Comment commentInstance)
	{
		// Because the Comment role is ZeroOne, a comment appears in at most one link of this kind.
		global::System.Collections.Generic.IList<ModelRootHasComments> links = DomainRoleInfo.GetElementLinks<ModelRootHasComments>(commentInstance, ModelRootHasComments.CommentDomainRoleId);
		// An empty list means the comment has no root, which the ZeroOne multiplicity allows, so
		// null is a normal result here.
		return (links.Count == 0) ? null : links[0];
	}

	/// <summary>
	/// Returns a list of all ModelRootHasComments instances where source = ModelRoot
	/// and target = Comment.
	/// </summary>
	/// <param name="source">Instance to use for ModelRoot when searching. Cannot be null.</param>
	/// <param name="target">Instance to use for Comment when searching. Cannot be null.</param>
	[DebuggerStepThrough]
	public static global::System.Collections.ObjectModel.ReadOnlyCollection<ModelRootHasComments> GetLinks(ModelRoot source, Comment target)
	{
		global::System.Collections.Generic.List<ModelRootHasComments> resultCollection = new global::System.Collections.Generic.List<ModelRootHasComments>();
		// Only the root's own links are scanned, so the cost grows with its comment count.
		global::System.Collections.Generic.IList<ModelRootHasComments> linkCollection = DomainRoleInfo.GetElementLinks<ModelRootHasComments>(source, ModelRootHasComments.ModelRootDomainRoleId);
		foreach (ModelRootHasComments link in linkCollection)
		{
			// A null target throws only if the root has at least one link.
			if (target.Equals(link.Comment))
			{
				resultCollection.Add(link);
			}
		}
		// The result is read-only and holds at most one link, because each comment has at most one
		// root.
		return resultCollection.AsReadOnly();
	}

	/// <summary>
	/// Returns the ModelRootHasComments instance where source = ModelRoot
	/// and target = Comment.
	/// </summary>
	/// <param name="source">Instance to use for ModelRoot when searching. Cannot be null.</param>
	/// <param name="target">Instance to use for Comment when searching. Cannot be null.</param>
	[DebuggerStepThrough]
	public static ModelRootHasComments GetLink(ModelRoot source, Comment target)
	{
		// Stops at the first link whose Comment equals target.
		global::System.Collections.Generic.IList<ModelRootHasComments> linkCollection = DomainRoleInfo.GetElementLinks<ModelRootHasComments>(source, ModelRootHasComments.ModelRootDomainRoleId);
		foreach (ModelRootHasComments link in linkCollection)
		{
			if (target.Equals(link.Comment))
			{
				return link;
			}
		}
		// Reached when the root holds no link to this comment.
		return null;
	}
	#endregion
	#endregion
	#region Ids

	/// <summary>
	/// ModelRootHasComments domain class Id.
	/// </summary>
	public static readonly global::System.Guid DomainClassId = new global::System.Guid("aecce303-0af2-4198-89be-3521f00d43a4");

	/// <summary>
	/// ModelRoot domain role Id.
	/// </summary>
	public static readonly global::System.Guid ModelRootDomainRoleId = new global::System.Guid("aaf63b98-0153-429f-9b7b-49b8359da1af");

	/// <summary>
	/// Comment domain role Id.
	/// </summary>
	public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid("7e6c4537-1200-42dd-82aa-3220aa5923fc");
	#endregion
}
#endregion
#region Metaclass
/// <summary>
/// Metaclass for DSL ClassHasOperations - dorbevo.Modelling.ClassDiagrams.ClassHasOperations .
/// </summary>
[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
[CLSCompliant(true)]
[DomainObjectId("32629ac3-15e4-43ad-ba21-a9c72591e9b4")]
[DomainRelationship(IsEmbedding=true)]
public class ClassHasOperations : ElementLink
{
	#region Constructor
	/// <summary>
	/// The ClassHasOperations metaclass has an embedding relationship with ModelClass as its source and Operation as its target.
	/// Instances of ModelClass are obtained by calling the GetLinksToOperations method. 
	/// Instances of Operation are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="source">Value for the 'ModelClass' role of type ModelClass</param>
	/// <param name="target">Value for the 'Operation' role of type ClassOperation</param>
	public ClassHasOperations(ModelClass source, ClassOperation target) : base(source == null ? null : source.Partition, new RoleAssignment[] { new RoleAssignment(ModelClassDomainRoleId, source), new RoleAssignment(OperationDomainRoleId, target) }, null)
	{
	}
	/// <summary>
	/// The ClassHasOperations metaclass has an embedding relationship.
	/// Instances of ModelClass are obtained by calling the GetLinksToOperations method. 
	/// Instances of Operation are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="store">Store where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link, for example "new RoleAssignment( ClassHasOperations.ModelClassDomainRoleId, myModelClass), new RoleAssignment( ClassHasOperations.OperationDomainRoleId, myOperation)".</param>
	public ClassHasOperations(Store store, params RoleAssignment[] roleAssignments) : this((store == null ? null : store.DefaultPartition), roleAssignments, null)
	{
	}
	/// <summary>
	/// The ClassHasOperations metaclass has an embedding relationship.
	/// Instances of ModelClass are obtained by calling the GetLinksToOperations method. 
	/// Instances of Operation are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="store">Store where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link.</param>
	/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
	public ClassHasOperations(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : this((store == null ? null : store.DefaultPartition), roleAssignments, propertyAssignments)
	{
	}
	/// <summary>
	/// The ClassHasOperations metaclass has an embedding relationship.
	/// Instances of ModelClass are obtained by calling the GetLinksToOperations method. 
	/// Instances of Operation are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="partition">Partition where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link, for example "new RoleAssignment( ClassHasOperations.ModelClassDomainRoleId, myModelClass), new RoleAssignment( ClassHasOperations.OperationDomainRoleId, myOperation)".</param>
	public ClassHasOperations(Partition partition, params RoleAssignment[] roleAssignments) : this(partition, roleAssignments, null)
	{
	}
	/// <summary>
	/// The ClassHasOperations metaclass has an embedding relationship.
	/// Instances of ModelClass are obtained by calling the GetLinksToOperations method. 
	/// Instances of Operation are obtained by calling the GetLinkToModelClass method.
	/// </summary>
	/// <param name="partition">Partition where the element is to be created.</param>
	/// <param name="roleAssignments">List of initial relationship role assignments for the new link.</param>
	/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
	public ClassHasOperations(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
	{
	}

	#endregion
	#region Role properties
	#region ModelClassPropertyHandler
	/// <summary>
	/// DomainRole 'ModelClass' (Source) of relationship ClassHasOperations.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations/ModelClass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations/ModelClass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainRole(DomainRoleOrder.Source, PropertyName = "Operations", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
	[DomainObjectId("055128c0-bc6e-4acb-ad2b-e21702e3aa5c")]
	public virtual ModelClass ModelClass
	{
		[DebuggerStepThrough]
		get
		{
			// A direct cast throws on a role player of another type.
			return (ModelClass)DomainRoleInfo.GetRolePlayer(this, ClassHasOperations.ModelClassDomainRoleId);
		}
		[DebuggerStepThrough]
		set
		{
			// The id must match the DomainObjectId on this property.
			DomainRoleInfo.SetRolePlayer(this, ClassHasOperations.ModelClassDomainRoleId, value);
		}
	}
	/// <summary>
	/// Gets the instance of <see cref="ModelClass"/> attached to this <see cref="ClassOperation"/> instance through the <see cref="ClassHasOperations.ModelClass"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	[DebuggerStepThrough]
	public static ModelClass GetModelClass(ClassOperation element)
	{
		// The unqualified role ids in this class resolve to ClassHasOperations' own fields, not to
		// ClassHasAttributes' ids of the same name. The operation's role id is passed because the
		// operation is the target end.
		return DomainRoleInfo.GetLinkedElement(element, ClassHasOperations.OperationDomainRoleId) as ModelClass;
	}
	/// <summary>
	/// Sets the instance of <see cref="ModelClass"/> attached to this <see cref="ClassOperation"/> instance through the <see cref="ClassHasOperations.ModelClass"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	/// <param name="newModelClass">New <see cref="ModelClass"/> to attach.</param>
	[DebuggerStepThrough]
	public static void SetModelClass(ClassOperation element, ModelClass newModelClass)
	{
		// The Operation role has multiplicity One, so this replaces the operation's single owning
		// class.
		DomainRoleInfo.SetLinkedElement(element, ClassHasOperations.OperationDomainRoleId, newModelClass);
	}
	#endregion
	#region OperationPropertyHandler
	/// <summary>
	/// DomainRole 'Operation' (Target) of relationship ClassHasOperations.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations/Operation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations/Operation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainRole(DomainRoleOrder.Target, PropertyName = "ModelClass", PropagatesDelete = true, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
	[DomainObjectId("61644aae-a4e1-48c3-aade-87be8d56c4ce")]
	public virtual ClassOperation Operation
	{
		[DebuggerStepThrough]
		get
		{
			// A direct cast throws if the role player is not a ClassOperation.
			return (ClassOperation)DomainRoleInfo.GetRolePlayer(this, ClassHasOperations.OperationDomainRoleId);
		}
		[DebuggerStepThrough]
		set
		{
			// Reassigning keeps each operation at exactly one owning link.
			DomainRoleInfo.SetRolePlayer(this, ClassHasOperations.OperationDomainRoleId, value);
		}
	}
	/// <summary>
	/// Gets the list of instances of <see cref="ClassOperation"/> attached to this <see cref="ModelClass"/> instance through the <see cref="ClassHasOperations.Operation"/> relationship.
	/// Note that calling LinkedElementCollection.Add or Remove automatically updates the opposite role.
	/// </summary>
	[DebuggerStepThrough]
	public static LinkedElementCollection<ClassOperation> GetOperations(ModelClass element)
	{
		// This is a live view over the class's operation links and is rebuilt on each call.
		return new LinkedElementCollection<ClassOperation>(element, ClassHasOperations.ModelClassDomainRoleId);
	}
	#endregion
	#region Static methods
	/// <summary>
	/// Returns a list of all ClassHasOperations instances where ModelClass = modelClassInstance.
	/// </summary>
	/// <param name="modelClassInstance">
	/// ModelClass instance to use for searching.
	/// Cannot be null.
	/// </param>
	[DebuggerStepThrough]
	public static global::System.Collections.ObjectModel.ReadOnlyCollection<ClassHasOperations> GetLinksToOperations(ModelClass modelClassInstance)
	{
		// The result is empty when the class has no operations.
		return DomainRoleInfo.GetElementLinks<ClassHasOperations>(modelClassInstance, ModelClassDomainRoleId);
	}
	/// <summary>
	/// Returns the ClassHasOperations instance where Operation = operationInstance.
	/// </summary>
	/// <param name="operationInstance">
	/// Operation to use for searching. Cannot be null.
	/// </param>
	[DebuggerStepThrough]
	public static ClassHasOperations GetLinkToModelClass(ClassOperation operationInstance)
	{
		// An operation is in at most one such link because of the One multiplicity.
		global::System.Collections.Generic.IList<ClassHasOperations> links = DomainRoleInfo.GetElementLinks<ClassHasOperations>(operationInstance, OperationDomainRoleId);
		// Null means the operation is not linked to a class.
		return (links.Count == 0) ? null : links[0];
	}
	/// <summary>
	/// Returns a list of all ClassHasOperations instances where source = ModelClass
	/// and target = Operation.
	/// </summary>
	/// <param name="source">Instance to use for ModelClass when searching. Cannot be null.</param>
	/// <param name="target">Instance to use for Operation when searching. Cannot be null.</param>
	[DebuggerStepThrough]
	public static global::System.Collections.ObjectModel.ReadOnlyCollection<ClassHasOperations> GetLinks(ModelClass source, ClassOperation target)
	{
		global::System.Collections.Generic.List<ClassHasOperations> resultCollection = new global::System.Collections.Generic.List<ClassHasOperations>();
		// Only links owned by source are scanned.
		global::System.Collections.Generic.IList<ClassHasOperations> linkCollection = DomainRoleInfo.GetElementLinks<ClassHasOperations>(source, ModelClassDomainRoleId);
		foreach (ClassHasOperations link in linkCollection)
		{
			// A null target throws only when source has at least one link.
			if (target.Equals(link.Operation))
			{
				resultCollection.Add(link);
			}
		}
		// The result is read-only and holds at most one link.
		return resultCollection.AsReadOnly();
	}
	/// <summary>
	/// Returns the ClassHasOperations instance where source = ModelClass
	/// and target = Operation.
	/// </summary>
	/// <param name="source">Instance to use for ModelClass when searching. Cannot be null.</param>
	/// <param name="target">Instance to use for Operation when searching. Cannot be null.</param>
	[DebuggerStepThrough]
	public static ClassHasOperations GetLink(ModelClass source, ClassOperation target)
	{
		// Returns the first matching link.
		global::System.Collections.Generic.IList<ClassHasOperations> linkCollection = DomainRoleInfo.GetElementLinks<ClassHasOperations>(source, ModelClassDomainRoleId);
		foreach (ClassHasOperations link in linkCollection)
		{
			if (target.Equals(link.Operation))
			{
				return link;
			}
		}
		// Reached when source does not own target.
		return null;
	}
	#endregion
	#endregion
	#region Ids
	/// <summary>
	/// ClassHasOperations domain class Id.
	/// </summary>
	public static readonly global::System.Guid DomainClassId = new global::System.Guid("32629ac3-15e4-43ad-ba21-a9c72591e9b4");
	/// <summary>
	/// ModelClass domain role Id.
	/// </summary>
	public static readonly global::System.Guid ModelClassDomainRoleId = new global::System.Guid("055128c0-bc6e-4acb-ad2b-e21702e3aa5c");
	/// <summary>
	/// Operation domain role Id.
	/// </summary>
	public static readonly global::System.Guid OperationDomainRoleId = new global::System.Guid("61644aae-a4e1-48c3-aade-87be8d56c4ce");
	#endregion
}
#endregion
}
