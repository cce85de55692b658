#pragma warning disable 108, 1591
namespace dratenix.Dsl
{
	#region Domain relationship
	/// <summary>
	/// Represents the DomainRelationship Association.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(AllowsDuplicates = true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Association.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("ffde5b19-644c-4af4-b15b-da384ec10d57")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Association.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class Association : PersistentRelation
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Association domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xffde5b19,0x644c,0x4af4,0xb1,0x5b,0xda,0x38,0x4e,0xc1,0x0d,0x57);
		
		/// <summary>
		/// Creates a new instance of "Association" relationship.
		/// </summary>
		/// <param name="source">The <see cref="PersistentObject"/> instance to be the Source.</param>
		/// <param name="target">The <see cref="PersistentObject"/> instance to be the Target.</param>
		
		
		
		public Association(global::dratenix.Dsl.PersistentObject source, global::dratenix.Dsl.PersistentObject target) : 
				base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(SourceDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(TargetDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// Creates a new instance of "Association" relationship.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>

		public Association(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
				: base((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a new instance of "Association" relationship.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>

		public Association(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
				: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new instance of "Association" relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>

		public Association(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
				: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a new instance of "Association" relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>

		public Association(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
				: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion // Constructor, domain class Id
		#region Domain Roles
		
		/// <summary>
		/// Domain Role 'Source'
		/// </summary>
		public static readonly global::System.Guid SourceDomainRoleId = new global::System.Guid(0x2972b7a8,0xa126,0x440b,0x8b,0x94,0x46,0x51,0x8e,0x71,0x9e,0xfe);
		
		/// <summary>
		/// Return Role instance 'Source' of this object.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Association/Source.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, RolePlayer=typeof(global::dratenix.Dsl.PersistentObject), PropertyName="AssociatedTargets", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("2972b7a8-a126-440b-8b94-46518e719efe")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Association/Source.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public override global::dratenix.Dsl.PersistentObjectBase Source
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				
				// The cast is to PersistentObjectBase because the property overrides one declared
				// on PersistentRelation; the attribute still restricts the role player to
				// PersistentObject.
				return (global::dratenix.Dsl.PersistentObjectBase)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SourceDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The value must be a PersistentObject, as the role attribute declares, even
				// though the property type admits any PersistentObjectBase.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SourceDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Return a LinkedElementCollection&lt;Association&gt; wrapping a ReadOnlyCollection holding all elements pointed to by any element via the Target role.
		/// </summary>
		/// <param name="element">Instance of an element playing the opposite role (<see cref="PersistentObject"/>)</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> GetAssociatedSources(global::dratenix.Dsl.PersistentObject element)
		{
			
			// Passing TargetDomainRoleId makes this a view from the target's side: it lists the
			// sources that reach the element, so with links A->C and B->C, GetAssociatedSources(C)
			// yields A and B.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>(element, TargetDomainRoleId);
		}
		
		/// <summary>
		/// Domain Role 'Target'
		/// </summary>
		public static readonly global::System.Guid TargetDomainRoleId = new global::System.Guid(0xa69e4e66,0x7253,0x4627,0xa8,0x09,0xf7,0xf7,0xfe,0xbd,0x5f,0x08);
		
		/// <summary>
		/// Return Role instance 'Target' of this object.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, RolePlayer=typeof(global::dratenix.Dsl.PersistentObject), PropertyName="AssociatedSources", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("a69e4e66-7253-4627-a809-f7f7febd5f08")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Association/Target.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Association/Target.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public override global::dratenix.Dsl.PersistentObjectBase Target
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				
				// The getter reads the player of the Target role straight from the link; the
				// object is not copied into this relationship.
				return (global::dratenix.Dsl.PersistentObjectBase)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, TargetDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the target moves this link to a new player rather than creating a
				// second link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, TargetDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Return a LinkedElementCollection&lt;Association&gt; wrapping a ReadOnlyCollection holding all elements pointed to by any element via the Source role.
		/// </summary>
		/// <param name="element">Instance of an element playing the opposite role (<see cref="PersistentObject"/>)</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> GetAssociatedTargets(global::dratenix.Dsl.PersistentObject element)
		{
			
			// Keyed on SourceDomainRoleId, this collects the targets the element points at;
			// AllowsDuplicates means the same target can appear more than once.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>(element, SourceDomainRoleId);
		}
		#endregion // Domain Roles
		#region Collection getters
		
		/// <summary>
		/// Return a ReadOnlyCollection containing all associated <see cref="Association"/> instances
		/// that point from the specified source.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Association> GetLinksToAssociatedTargets(global::dratenix.Dsl.PersistentObject sourceInstance)
		{
			
			// The links are returned, not the linked objects, so each duplicate association shows
			// up as its own entry.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(sourceInstance, SourceDomainRoleId);
		}

		/// <summary>
		/// Return a ReadOnlyCollection containing all associated <see cref="Association"/> instances
		/// that point to the specified target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Association> GetLinksToAssociatedSources(global::dratenix.Dsl.PersistentObject targetInstance)
		{
			
			// This returns every association that ends at the target instance, one entry per link.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(targetInstance, TargetDomainRoleId);
		}

		/// <summary>
		/// Return a ReadOnlyCollection containing all associated <see cref="Association"/> instances
		/// that point from the specified source and to the specified target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Association> GetLinks(global::dratenix.Dsl.PersistentObject source, global::dratenix.Dsl.PersistentObject target)
		{
			// A fresh list is built on each call, so the result does not follow later changes to
			// the model.
			global::System.Collections.Generic.List<Association> retVal = new global::System.Collections.Generic.List<Association>();
			// Only the source's outgoing links are scanned; the cost grows with the number of
			// associations the source has, not with the size of the store.
			global::System.Collections.Generic.IList<Association> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(source, SourceDomainRoleId);
			foreach (Association link in links)
			{
				 // Equals is called on target, so a null target throws here unless the source has
				 // no links at all.
				 if (target.Equals(link.Target))
				 { 
						// Because duplicates are allowed, several links may match the same source
						// and target pair, and all of them are kept.
						retVal.Add(link);
				 }
			}
			// An empty collection, not null, is returned when nothing matches.
			return retVal.AsReadOnly();
		}
		#endregion // Collection getters
	}
	#endregion // Domain relationship
}
#pragma warning restore 108, 1591
