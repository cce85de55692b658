using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Xml.Schema;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
namespace dorbevo.Modelling.UseCases
{
	#region Classes

	/// <summary>
	/// DomainClass Comment.
	/// </summary>
	[ValidationState(ValidationState.Enabled)]
	[CLSCompliant(true)]
	[DomainObjectId("a30f2452-3117-49f0-b248-227752fceffe")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.Comment.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.Comment.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	public class Comment : NamedElement
	{
		#region Constructor, domain properties

		/// <summary>
		/// Comment domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xa30f2452, 0x3117, 0x49f0, 0xb2, 0x48, 0x22, 0x77, 0x52, 0xfc, 0xef, 0xfe);

		#endregion
		#region Validation methods

		/// <summary>
		/// Validates Minimum = 1 multiplicity (NoMissingLink) constraint on role Subjects, opposite domain class Comment.
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateCommentMultiplicity(ValidationContext context)
		{
			// Checks the minimum of one Subjects link: a comment with no CommentSubjects link is
			// logged as an error. It runs when the model is opened, when it is saved and when
			// validation is chosen from the menu, so a comment that refers to nothing never blocks
			// editing and is only reported at those points.
			if (Subjects.Count == 0)
			{
				// The message is built from the MinimumMultiplicityMissingLink resource, filled
				// with the class name, the comment's Name and the role name in that order, so the
				// resource text must take three format arguments. DSL0001 is the code the error
				// list shows, and passing this lets the user jump to the offending comment.
				context.LogViolation(ViolationType.Error, string.Format(CultureInfo.CurrentCulture, global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("MinimumMultiplicityMissingLink"), "Comment", Name, "Subjects"), "DSL0001", this);
			}
		}		

		#endregion
		#region Constructors
		/// <summary>
		/// Comment Constructor.
		/// </summary>
		/// <param name="store">Store in which element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element has been created. Property values that are not explicitly set will have default values.</param>
		public Comment(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Comment Constructor.
		/// </summary>
		/// <param name="partition">Partition in which element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element has been created. Property values that are not explicitly set will have default values.</param>
		public Comment(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets the incoming ModelHasComments link for property UseCaseModel, opposite domain class UseCaseModel.
		/// </summary>
		public virtual global::dorbevo.Modelling.UseCases.UseCaseModel UseCaseModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A comment has at most one owning model through ModelHasComments, so this yields
				// a single element. When no link exists, or the linked element is not a
				// UseCaseModel, the "as" cast gives null instead of throwing.
				return DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.UseCases.ModelHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.UseCases.UseCaseModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the property replaces the comment's ModelHasComments link, so the
				// comment never has two owning models at once.
				DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.UseCases.ModelHasComments.CommentDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets a collection of all outgoing CommentSubjects links for property Subjects, opposite domain class CommentedElement.
		/// </summary>
		public virtual LinkedElementCollection<global::dorbevo.Modelling.UseCases.CommentedElement> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection is built on each call. It reads the CommentSubjects links from
				// the store rather than holding a copy, so adding to it or removing from it
				// creates or deletes links.
				return new LinkedElementCollection<global::dorbevo.Modelling.UseCases.CommentedElement>(this, global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId);
			}
		}
		#endregion
	}
	#endregion
}

namespace dorbevo.Modelling.UseCases
{
	#region Relationships

	/// <summary>
	/// DomainRelationship ModelHasElements.
	/// </summary>
	#region ModelHasElementsDomainRelationship

	[DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasElements.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.ModelHasElements.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainObjectId("c519027c-ce44-4df9-bf00-94566e175308")]
	[CLSCompliant(true)]
	[DomainRelationship(IsEmbedding = true)]
	public class ModelHasElements : ElementLink
	{
		#region Constructor, domain properties
		/// <summary>
		/// ModelHasElements domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xc519027c, 0xce44, 0x4df9, 0xbf, 0x00, 0x94, 0x56, 0x6e, 0x17, 0x53, 0x08);

		#endregion
		#region Constructors

		/// <summary>
		/// ModelHasElements domain relationship constructor.
		/// </summary>
		/// <param name="source">Source of new link.</param>
		/// <param name="target">Target of new link.</param>
		public ModelHasElements(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.UseCaseElement target) : base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(UseCaseModelDomainRoleId, source), new RoleAssignment(UseCaseElementDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// ModelHasElements domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ModelHasElements(Store store, params RoleAssignment[] roleAssignments) : this(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// ModelHasElements domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the link is created.</param>
		public ModelHasElements(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : this(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// ModelHasElements domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ModelHasElements(Partition partition, params RoleAssignment[] roleAssignments) : this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// ModelHasElements domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the link is created.</param>
		public ModelHasElements(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region CustomStorage handlers

		#endregion
		#region Role Player properties
		/// <summary>
		/// UseCaseModel domain role id.
		/// </summary>
		public static readonly System.Guid UseCaseModelDomainRoleId = new System.Guid(0x192f3725, 0x67ed, 0x4c60, 0xa2, 0xd5, 0x40, 0xd5, 0xe1, 0xb0, 0x49, 0xed);
		/// <summary>
		/// Gets or sets the role player for role UseCaseModel. (Property has opposite domain class UseCaseModel.)
		/// </summary>
		[DomainObjectId("192f3725-67ed-4c60-a2d5-40d5e1b049ed")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasElements/UseCaseModel.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "UseCaseElements", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.ModelHasElements/UseCaseModel.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DescriptionResource("dorbevo.Modelling.UseCases.ModelHasElements/UseCaseModel.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.UseCases.UseCaseModel UseCaseModel
		{
			[DebuggerStepThrough]
			get
			{
				// The cast assumes the role player is a UseCaseModel; the constructor taking a
				// model and an element assigns this role a UseCaseModel.
				return (global::dorbevo.Modelling.UseCases.UseCaseModel)DomainRoleInfo.GetRolePlayer(this, UseCaseModelDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Changing the source role player moves this existing link, with its element, to
				// another model instead of creating a new link.
				DomainRoleInfo.SetRolePlayer(this, UseCaseModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Find elements of domain class UseCaseElement linked by role UseCaseModel (opposite relationship ModelHasElements) to the specific element.
		/// </summary>
		/// <param name="element">Instance of UseCaseModel.</param>
		/// <returns>An list of element(s) found (can be empty).</returns>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> GetUseCaseElements(global::dorbevo.Modelling.UseCases.UseCaseModel element)
		{
			// The model plays the source role with ZeroMany multiplicity, so the result may be
			// empty and may hold any number of elements. It is a view over the store's links, not
			// a snapshot.
			return new LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>(element, UseCaseModelDomainRoleId);
		}
		/// <summary>
		/// UseCaseElement domain role id.
		/// </summary>
		public static readonly System.Guid UseCaseElementDomainRoleId = new System.Guid(0xade01685, 0x7f8a, 0x4dfa, 0xbf, 0x84, 0xdf, 0x78, 0x4c, 0x6c, 0xd6, 0x51);
		/// <summary>
		/// Gets or sets the role player for role UseCaseElement. (Property has opposite domain class UseCaseModel.)
		/// </summary>
		[DomainObjectId("ade01685-7f8a-4dfa-bf84-df784c6cd651")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "UseCaseModel", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.ModelHasElements/UseCaseElement.PropertyDisplayName", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		[DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasElements/UseCaseElement.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.ModelHasElements/UseCaseElement.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.UseCases.UseCaseElement UseCaseElement
		{
			[DebuggerStepThrough]
			get
			{
				// The element role is ZeroOne and PropagatesDelete is set on it, so deleting the
				// model through this embedding also deletes every element it holds.
				return (global::dorbevo.Modelling.UseCases.UseCaseElement)DomainRoleInfo.GetRolePlayer(this, UseCaseElementDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// ModelHasElements is an embedding, so an element has at most one owner. Giving
				// the link another element leaves the first element without a parent.
				DomainRoleInfo.SetRolePlayer(this, UseCaseElementDomainRoleId, value);
			}
		}

		/// <summary>
		/// Find element of type UseCaseModel linked by role UseCaseModel to this element.
		/// </summary>
		/// <remarks>
		/// Returns null if no link is found.
		/// </remarks>
		/// <param name="element">Instance of UseCaseElement.</param>
		/// <returns>An instance of UseCaseModel or null (if there is no link of the specific type to this element).</returns>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.UseCaseModel GetUseCaseModel(global::dorbevo.Modelling.UseCases.UseCaseElement element)
		{
			// An element is embedded in at most one model, so this returns that model or null when
			// the element has none. The "as" cast turns a mismatched role player into null as
			// well.
			return DomainRoleInfo.GetLinkedElement(element, UseCaseElementDomainRoleId) as global::dorbevo.Modelling.UseCases.UseCaseModel;
		}
		/// <summary>
		/// Change link to another UseCaseModel.
		/// </summary>
		/// <param name="element">Instance of UseCaseElement.</param>
		/// <param name="newUseCaseModel">New instance of UseCaseModel.</param>
		[DebuggerStepThrough]
		public static void SetUseCaseModel(global::dorbevo.Modelling.UseCases.UseCaseElement element, global::dorbevo.Modelling.UseCases.UseCaseModel newUseCaseModel)
		{
			// Replaces the element's single ModelHasElements link, which moves the element into
			// the new model.
			DomainRoleInfo.SetLinkedElement(element, UseCaseElementDomainRoleId, newUseCaseModel);
		}
		#endregion
		#region GetLinks methods
		/// <summary>
		/// Find incoming ModelHasElements links from the <see cref="UseCaseModel"/>  role.
		/// </summary>
		/// <param name="useCaseModelInstance">Instance to test.</param>
		/// <returns>A collection of relationships.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasElements> GetLinksToUseCaseElements(global::dorbevo.Modelling.UseCases.UseCaseModel useCaseModelInstance)
		{
			// One link is returned for each element the model embeds. When the model has none, the
			// collection is empty.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasElements>(useCaseModelInstance, UseCaseModelDomainRoleId);
		}

		/// <summary>
		/// Find outgoing ModelHasElements links from the <see cref="UseCaseElement"/>  role.
		/// </summary>
		/// <remarks>
		/// Returns null if no link is found.
		/// </remarks>
		/// <param name="useCaseElementInstance">Instance to test.</param>
		/// <returns>An instance of ModelHasElements or null (if there is no link of the specific type to this element).</returns>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.ModelHasElements GetLinkToUseCaseModel(global::dorbevo.Modelling.UseCases.UseCaseElement useCaseElementInstance)
		{
			// ZeroOne multiplicity on the element role means the list holds zero links or one
			// link.
			IList<global::dorbevo.Modelling.UseCases.ModelHasElements> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasElements>(useCaseElementInstance, UseCaseElementDomainRoleId);
			// Returns null when the element has no owner, and the only link when it has one.
			return (links.Count == 0) ? null : links[0];
		}

		/// <summary>
		/// Find ModelHasElements links from source (<see cref="UseCaseModel"/>) to target (<see cref="UseCaseElement"/>) role.
		/// </summary>
		/// <param name="source">Source to test.</param>
		/// <param name="target">Target to test.</param>
		/// <returns>A collection of ModelHasElements links.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasElements> GetLinks(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			// The links are collected into a fresh list and handed out read-only, so callers
			// cannot alter the result and the store is left untouched.
			List<global::dorbevo.Modelling.UseCases.ModelHasElements> linksCollection = new List<global::dorbevo.Modelling.UseCases.ModelHasElements>();
			// Only links where source plays the model role are searched; the target is then
			// matched among them. A null source or a null target is not guarded against here.
			IList<global::dorbevo.Modelling.UseCases.ModelHasElements> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasElements>(source, UseCaseModelDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.ModelHasElements link in links)
			{
				// The comparison uses target.Equals, so a null target throws here. The loop does
				// not stop at a match, so every link between the pair is collected.
				if (target.Equals(link.UseCaseElement))
				{
					linksCollection.Add(link);
				}
			}
			// With no matching link the collection returned is empty, never null.
			return linksCollection.AsReadOnly();
		}

		/// <summary>
		/// Find first ModelHasElements link from source (<see cref="UseCaseModel"/>) to target (<see cref="UseCaseElement"/>) role.
		/// </summary>
		/// <param name="source">Source to test.</param>
		/// <param name="target">Target to test.</param>
		/// <returns>An instance of ModelHasElements or null (if there is no link of the specific type between source and target).</returns>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.ModelHasElements GetLink(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			// This performs the same search as GetLinks but stops at the first link that matches.
			IList<global::dorbevo.Modelling.UseCases.ModelHasElements> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasElements>(source, UseCaseModelDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.ModelHasElements link in links)
			{
				// As in GetLinks, a null target throws at this call.
				if (target.Equals(link.UseCaseElement))
				{
					return link;
				}
			}
			// Returns null when source embeds nothing, or when nothing it embeds equals target.
			return null;
		}
		#endregion
	}
	#endregion

	/// <summary>
	/// DomainRelationship Generalization.
	/// </summary>
	#region GeneralizationDomainRelationship

	[CLSCompliant(true)]
	[DomainRelationship]
	[DomainObjectId("bb936a64-c14e-484b-9018-956d854c1919")]
	[DescriptionResource("dorbevo.Modelling.UseCases.Generalization.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.Generalization.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	public class Generalization : ElementLink
	{
		#region Constructor, domain properties
		/// <summary>
		/// Generalization domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xbb936a64, 0xc14e, 0x484b, 0x90, 0x18, 0x95, 0x6d, 0x85, 0x4c, 0x19, 0x19);

		#endregion
		#region Constructors

		/// <summary>
		/// Generalization domain relationship constructor.
		/// </summary>
		/// <param name="source">Source of new link.</param>
		/// <param name="target">Target of new link.</param>
		public Generalization(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target) : base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(SubtypeDomainRoleId, source), new RoleAssignment(SuperTypeDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Generalization domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Generalization(Store store, params RoleAssignment[] roleAssignments) : this(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Generalization domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the link is created.</param>
		public Generalization(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : this(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Generalization domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Generalization(Partition partition, params RoleAssignment[] roleAssignments) : this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Generalization domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the link is created.</param>
		public Generalization(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region CustomStorage handlers

		#endregion
		#region Role Player properties
		/// <summary>
		/// Subtype domain role id.
		/// </summary>
		public static readonly System.Guid SubtypeDomainRoleId = new System.Guid(0x33a8c6e5, 0xfe17, 0x4186, 0xb5, 0x73, 0x3c, 0xb1, 0x01, 0x2f, 0x46, 0x2c);
		/// <summary>
		/// Gets or sets the role player for role Subtype. (Property has opposite domain class Subtypes.)
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.UseCases.Generalization/Subtype.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("33a8c6e5-fe17-4186-b573-3cb1012f462c")]
		[DescriptionResource("dorbevo.Modelling.UseCases.Generalization/Subtype.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "SuperTypes", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Generalization/Subtype.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.UseCases.UseCaseElement Subtype
		{
			[DebuggerStepThrough]
			get
			{
				// In the two-element constructor the first argument becomes Subtype and the second
				// SuperType. Reading the link's source gives the more specific element.
				return (global::dorbevo.Modelling.UseCases.UseCaseElement)DomainRoleInfo.GetRolePlayer(this, SubtypeDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Setting the Subtype re-points this link in place, and the SuperType end stays as
				// it was.
				DomainRoleInfo.SetRolePlayer(this, SubtypeDomainRoleId, value);
			}
		}

		/// <summary>
		/// Find elements of domain class Subtype linked by role SuperTypes (opposite relationship Generalization) to the specific element.
		/// </summary>
		/// <param name="element">Instance of SuperType.</param>
		/// <returns>An list of element(s) found (can be empty).</returns>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> GetSubtypes(global::dorbevo.Modelling.UseCases.UseCaseElement element)
		{
			// Links are read from the SuperType role to find every element that names this element
			// as its supertype. Both ends are ZeroMany, so an element may have many subtypes and
			// many supertypes.
			return new LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>(element, SuperTypeDomainRoleId);
		}
		/// <summary>
		/// SuperType domain role id.
		/// </summary>
		public static readonly System.Guid SuperTypeDomainRoleId = new System.Guid(0x07312f83, 0xe8c0, 0x4e66, 0xa4, 0x3d, 0x55, 0x9b, 0x3c, 0x1a, 0x1b, 0xd1);
		/// <summary>
		/// Gets or sets the role player for role SuperType. (Property has opposite domain class Subtypes.)
		/// </summary>
		[DomainObjectId("07312f83-e8c0-4e66-a43d-559b3c1a1bd1")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Generalization/SuperType.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Subtypes", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Generalization/SuperType.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DescriptionResource("dorbevo.Modelling.UseCases.Generalization/SuperType.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.UseCases.UseCaseElement SuperType
		{
			[DebuggerStepThrough]
			get
			{
				// The target of a Generalization is the more general element. Nothing shown here
				// stops a link from an element to itself, or a cycle formed through several links.
				return (global::dorbevo.Modelling.UseCases.UseCaseElement)DomainRoleInfo.GetRolePlayer(this, SuperTypeDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Setting the SuperType re-points this link in place, and the Subtype end stays as
				// it was.
				DomainRoleInfo.SetRolePlayer(this, SuperTypeDomainRoleId, value);
			}
		}

		/// <summary>
		/// Find elements of domain class SuperType linked by role Subtypes (opposite relationship Generalization) to the specific element.
		/// </summary>
		/// <param name="element">Instance of Subtype.</param>
		/// <returns>An list of element(s) found (can be empty).</returns>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> GetSuperTypes(global::dorbevo.Modelling.UseCases.UseCaseElement element)
		{
			// Links are read from the Subtype role to find the supertypes of the given element.
			// The lookup and the element it returns sit on opposite roles, which is the same
			// pairing that GetSubtypes uses.
			return new LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>(element, SubtypeDomainRoleId);
		}
		#endregion
		#region GetLinks methods
		/// <summary>
		/// Find incoming Generalization links from the <see cref="Subtype"/>  role.
		/// </summary>
		/// <param name="subtypeInstance">Instance to test.</param>
		/// <returns>A collection of relationships.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Generalization> GetLinksToSuperTypes(global::dorbevo.Modelling.UseCases.UseCaseElement subtypeInstance)
		{
			// Gives the links in which the element is the subtype, that is, its outgoing
			// generalizations. This holds even though the name and the summary call them incoming.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Generalization>(subtypeInstance, SubtypeDomainRoleId);
		}

		/// <summary>
		/// Find incoming Generalization links from the <see cref="SuperType"/>  role.
		/// </summary>
		/// <param name="superTypeInstance">Instance to test.</param>
		/// <returns>A collection of relationships.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Generalization> GetLinksToSubtypes(global::dorbevo.Modelling.UseCases.UseCaseElement superTypeInstance)
		{
			// Gives the links in which the element is the supertype, one for each direct subtype.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Generalization>(superTypeInstance, SuperTypeDomainRoleId);
		}

		/// <summary>
		/// Find Generalization links from source (<see cref="Subtype"/>) to target (<see cref="SuperType"/>) role.
		/// </summary>
		/// <param name="source">Source to test.</param>
		/// <param name="target">Target to test.</param>
		/// <returns>A collection of Generalization links.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Generalization> GetLinks(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			List<global::dorbevo.Modelling.UseCases.Generalization> linksCollection = new List<global::dorbevo.Modelling.UseCases.Generalization>();
			// The search starts from the subtype side, so source must be the specific element and
			// target the general one. Swapping the two arguments finds links running the other
			// way, if any exist.
			IList<global::dorbevo.Modelling.UseCases.Generalization> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Generalization>(source, SubtypeDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.Generalization link in links)
			{
				// Generalization has no ZeroOne limit, so the same pair may be linked more than
				// once. Every such link is collected, and a null target throws here.
				if (target.Equals(link.SuperType))
				{
					linksCollection.Add(link);
				}
			}
			// The result is empty, never null, when no link joins the pair in this direction.
			return linksCollection.AsReadOnly();
		}

		/// <summary>
		/// Find first Generalization link from source (<see cref="Subtype"/>) to target (<see cref="SuperType"/>) role.
		/// </summary>
		/// <param name="source">Source to test.</param>
		/// <param name="target">Target to test.</param>
		/// <returns>An instance of Generalization or null (if there is no link of the specific type between source and target).</returns>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.Generalization GetLink(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			IList<global::dorbevo.Modelling.UseCases.Generalization> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Generalization>(source, SubtypeDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.Generalization link in links)
			{
				// Only the first matching link is returned, so any further duplicate links between
				// the pair stay hidden from callers of this method.
				if (target.Equals(link.SuperType))
				{
					return link;
				}
			}
			// Returns null when source has no supertype link to target.
			return null;
		}
		#endregion
	}
	#endregion
	#endregion
}
