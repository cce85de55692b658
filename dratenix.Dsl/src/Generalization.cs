#pragma warning disable 108, 1591
namespace dratenix.Dsl
{
	#region Domain relationship
	/// <summary>
	/// Represents the DomainRelationship Generalization.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("1f83631e-ca7d-46d1-80dd-05beb8b0c84b")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Generalization.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Generalization.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public class Generalization : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Generalization domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x1f83631e,0xca7d,0x46d1,0x80,0xdd,0x05,0xbe,0xb8,0xb0,0xc8,0x4b);
		
		/// <summary>
		/// Creates a new instance of "Generalization" relationship.
		/// </summary>
		/// <param name="source">The <see cref="PersistentObject"/> instance to be the Source.</param>
		/// <param name="target">The <see cref="PersistentObject"/> instance to be the Target.</param>
		public Generalization(global::dratenix.Dsl.PersistentObject source, global::dratenix.Dsl.PersistentObject target)
			: 
				base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(SuperclassDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(SubclassDomainRoleId, target)}, null)
		{}
		
		/// <summary>
		/// Creates a new instance of "Generalization" relationship.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>

		public Generalization(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a new instance of "Generalization" relationship.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>

		public Generalization(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new instance of "Generalization" relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>

		public Generalization(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates a new instance of "Generalization" relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>

		public Generalization(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion // Constructor, domain class Id
		#region Domain Roles
		
		/// <summary>
		/// Domain Role 'Superclass'
		/// </summary>
		public static readonly global::System.Guid SuperclassDomainRoleId = new global::System.Guid(0x74c60f0e,0xe6c9,0x45dc,0x84,0x14,0x6b,0x38,0x70,0x9d,0x4b,0x10);
		
		/// <summary>
		/// Return Role instance 'Superclass' of this object.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Subclasses", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("74c60f0e-e6c9-45dc-8414-6b38709d4b10")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Generalization/Superclass.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Generalization/Superclass.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObject Superclass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				
				// The superclass is the Source end; the constructor that takes two objects treats
				// source as superclass and target as subclass.
				return (global::dratenix.Dsl.PersistentObject)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SuperclassDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// A Superclass may have many subclasses, so setting it here affects only this one
				// link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SuperclassDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Return the superclass <see cref="PersistentObject"/> linked to the specified element via the Subclass role.
		/// </summary>
		/// <param name="element">Instance of an element playing the opposite role (<see cref="PersistentObject"/>)</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObject GetSuperclass(global::dratenix.Dsl.PersistentObject element)
		{
			// From a subclass, the ZeroOne multiplicity allows at most one superclass; null means
			// the object has no parent.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, SubclassDomainRoleId) as global::dratenix.Dsl.PersistentObject;
		}

		/// <summary>
		/// Set the linked element in a many-to-one relationship for an instance of the opposite element 
		/// by specifying the new element that the opposite element is to be associated with. 
		/// <param name="element">Instance of the element on the opposite end of this relationship (<see cref="PersistentObject"/>)</param>
		/// <param name="newSuperclass">New <see cref="PersistentObject"/> to relate to.</param>
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetSuperclass(global::dratenix.Dsl.PersistentObject element, global::dratenix.Dsl.PersistentObject newSuperclass)
		{
			// This replaces the subclass's existing parent link, so an object never ends up with
			// two superclasses; passing null removes the parent.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, SubclassDomainRoleId, newSuperclass);
		}

		
		/// <summary>
		/// Domain Role 'Subclass'
		/// </summary>
		public static readonly global::System.Guid SubclassDomainRoleId = new global::System.Guid(0x8df71faf,0x51df,0x4004,0x82,0x00,0x27,0xb8,0xbf,0xc3,0x79,0xee);
		
		/// <summary>
		/// Return Role instance 'Subclass' of this object.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Superclass", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("8df71faf-51df-4004-8200-27b8bfc379ee")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Generalization/Subclass.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Generalization/Subclass.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObject Subclass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				
				// The Subclass role has multiplicity ZeroOne, which is the rule behind single
				// inheritance.
				return (global::dratenix.Dsl.PersistentObject)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SubclassDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moving a link onto a subclass that already has a parent breaks the ZeroOne rule
				// for that object.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SubclassDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Return a LinkedElementCollection&lt;Generalization&gt; wrapping a ReadOnlyCollection holding all elements pointed to by any element via the Superclass role.
		/// </summary>
		/// <param name="element">Instance of an element playing the opposite role (<see cref="PersistentObject"/>)</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> GetSubclasses(global::dratenix.Dsl.PersistentObject element)
		{
			
			// Keyed on SuperclassDomainRoleId, this lists the direct subclasses only; deeper
			// descendants are not included.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>(element, SuperclassDomainRoleId);
		}
		#endregion // Domain Roles
		#region Convenience collections getters
		
		/// <summary>
		/// Return a ReadOnlyCollection containing all associated <see cref="Generalization"/> instances 
		/// pointed to by the specified PersistentObject.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Generalization> GetLinksToSubclasses(global::dratenix.Dsl.PersistentObject superclassInstance)
		{
			
			// This returns one link per direct subclass.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Generalization>(superclassInstance, SuperclassDomainRoleId);
		}

		/// <summary>
		/// Return the first <see cref="Generalization"/> instance 
		/// pointing to the specified PersistentObject through the Subclass role, or null if there is none.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.Generalization GetLinkToSuperclass(global::dratenix.Dsl.PersistentObject subclassInstance)
		{
			// Looked up from the subclass side, where there can be at most one link.
			global::System.Collections.Generic.IList<Generalization> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Generalization>(subclassInstance, SubclassDomainRoleId);
			// A root object with no superclass has no link, and the method returns null rather
			// than throwing.
			if (links.Count == 0)
			{
				return null;
			}
			// Taking the first entry is enough because ZeroOne rules out a second parent link.
			return links[0];
		}
		#endregion // Convenience collections getters
		#region Convenience linked element getters
		#endregion // Convenience linked element getters
		#region Convenience link getters
		
		/// <summary>
		/// Return a ReadOnlyCollection containing all associated <see cref="Generalization"/> instances 
		/// that point from the specified <see cref="PersistentObject"/> instance and 
		/// to the specified <see cref="PersistentObject"/> instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Generalization> GetLinks(global::dratenix.Dsl.PersistentObject source, global::dratenix.Dsl.PersistentObject target)
		{
			// The result is built fresh on each call and is not tied to the store.
			global::System.Collections.Generic.List<Generalization> retVal = new global::System.Collections.Generic.List<Generalization>();
			global::System.Collections.Generic.IList<Generalization> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Generalization>(source, SuperclassDomainRoleId);
			foreach (Generalization link in links)
			{
				 // A null target throws here if the source has any subclasses.
				 if (target.Equals(link.Subclass))
				 { 
						// With no duplicates allowed and a single parent per subclass, at most one
						// link matches.
						retVal.Add(link);
				 }
			}
			// An empty collection means the target is not a direct subclass of the source.
			return retVal.AsReadOnly();
		}
		
		/// <summary>
		/// Return the <see cref="Generalization"/> instance that has an 'Superclass' from the
		/// specified <see cref="PersistentObject"/> instance and 
		/// to the specified <see cref="PersistentObject"/> instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Generalization GetLink(global::dratenix.Dsl.PersistentObject source, global::dratenix.Dsl.PersistentObject target)
		{
			global::System.Collections.Generic.IList<Generalization> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Generalization>(source, SuperclassDomainRoleId);
			foreach (Generalization link in links)
			{
				 // Calling Equals on target makes a null target throw when the source has
				 // subclasses.
				 if (target.Equals(link.Subclass))
				 { 
						return link;
				 }
			}
			// Null means the target is not a direct subclass of the source.
			return null;
		}
		#endregion // Convenience link getters
	}
	#endregion // Domain relationship
}
#pragma warning restore 108, 1591
