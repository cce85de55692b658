namespace dorbevo.Modelling.ClassDiagrams
{
	#region Generalization domain relationship

	/// <summary>
	/// DomainRelationship Generalization.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Generalization.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("a480802d-882f-42b5-8a8b-9396f149c6f4")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Generalization.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class Generalization : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor
		/// <summary>
		/// Constructs a new Generalization.
		/// </summary>
		public Generalization(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
			: 
				base((source != null) ? source.Partition : null, new Microsoft.VisualStudio.Modeling.RoleAssignment[] { new Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Constructs a new Generalization.
		/// </summary>
		public Generalization(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructs a new Generalization.
		/// </summary>
		public Generalization(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructs a new Generalization.
		/// </summary>
		public Generalization(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructs a new Generalization.
		/// </summary>
		public Generalization(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Guids
		/// <summary>
		/// Generalization domain class id. 
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xa480802d, 0x882f, 0x42b5, 0x8a, 0x8b, 0x93, 0x96, 0xf1, 0x49, 0xc6, 0xf4);

		/// <summary>
		/// DomainRole 'Superclass' (ID: 225e5ca5-6ccb-4b8c-a507-e4f117522292) in relationship Generalization (ID: a480802d-882f-42b5-8a8b-9396f149c6f4).
		/// </summary>
		public static readonly global::System.Guid SuperclassDomainRoleId = new global::System.Guid(0x225e5ca5, 0x6ccb, 0x4b8c, 0xa5, 0x07, 0xe4, 0xf1, 0x17, 0x52, 0x22, 0x92);

		/// <summary>
		/// DomainRole 'Subclass' (ID: 9f46797c-55a9-45c1-a805-58bf2932a7d7) in relationship Generalization (ID: a480802d-882f-42b5-8a8b-9396f149c6f4).
		/// </summary>
		public static readonly global::System.Guid SubclassDomainRoleId = new global::System.Guid(0x9f46797c, 0x55a9, 0x45c1, 0xa8, 0x05, 0x58, 0xbf, 0x29, 0x32, 0xa7, 0xd7);

		/// <summary>
		/// Domain Property 'Discriminator' (ID: 5e94e06a-bade-45cb-8ab3-2a1300a66bf6).
		/// </summary>
		public static readonly global::System.Guid DiscriminatorDomainPropertyId = new global::System.Guid(0x5e94e06a, 0xbade, 0x45cb, 0x8a, 0xb3, 0x2a, 0x13, 0x00, 0xa6, 0x6b, 0xf6);

		#endregion

		#region Role
		/// <summary>
		/// Gets or sets Superclass.
		/// </summary>
		/// <value>ModelClass.</value>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Generalization/Superclass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Subtacls", Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("225e5ca5-6ccb-4b8c-a507-e4f117522292")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Generalization/Superclass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Superclass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role player is stored by the store against the role id. The cast relies on
				// the Superclass role being declared as a ModelClass.
				return ((global::dorbevo.Modelling.ClassDiagrams.ModelClass)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the role player moves this existing link to a different superclass. It
				// does not create a new link.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method for getting the role player from the opposite end of the relationship.
		/// </summary>
		/// <param name="element"><see cref="global::dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance.</param>
		/// <returns>ModelClass.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelClass GetSuperclass(global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
		{
			// The element passed in plays the Subclass role, so the lookup starts from that role
			// and returns the player at the other end, which is the superclass. The 'as' cast
			// gives null when the class has no superclass link.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
		}

		/// <summary>
		/// Helper method for setting the role player from the opposite end of the relationship.
		/// </summary>
		/// <param name="element"><see cref="global::dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance.</param>
		/// <param name="newSuperclass">The element that is to play the ModelClass role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetSuperclass(global::dorbevo.Modelling.ClassDiagrams.ModelClass element, global::dorbevo.Modelling.ClassDiagrams.ModelClass newSuperclass)
		{
			// The element passed in is the subclass, so the link is found or made from the
			// Subclass end. The Subclass role has multiplicity ZeroOne, so a class has at most one
			// superclass and this call points it at newSuperclass.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId, newSuperclass);
		}

		/// <summary>
		/// Gets or sets Subclass.
		/// </summary>
		/// <value>ModelClass.</value>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Generalization/Subclass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Superclass", Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("9f46797c-55a9-45c1-a805-58bf2932a7d7")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Generalization/Subclass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Subclass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns the player stored against the Subclass role id.
				return ((global::dorbevo.Modelling.ClassDiagrams.ModelClass)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the role player moves this existing link to a different subclass.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method for getting the link collection from the opposite end of the relationship.
		/// </summary>
		/// <param name="element"><see cref="global::dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance.</param>
		/// <returns>ModelClassCollection.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> GetSubtacls(global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
		{
			// The collection is built from the superclass's end of the relationship, so it lists
			// every class that has this element as its superclass. The Superclass role has
			// multiplicity ZeroMany, so the collection may be empty.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>(element, global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId);
		}
		#endregion

		#region Properties

		/// <summary>
		/// The field starts as an empty string to match the DefaultValue of "" declared on the
		/// property. A new link therefore reports its default until a value is set.
		/// </summary>
		private string discriminatorPropertyStorage = string.Empty;
		/// <summary>
		/// Gets or sets value of 'Discriminator' domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("5e94e06a-bade-45cb-8ab3-2a1300a66bf6")]
		[global::System.ComponentModel.DefaultValue(@"")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Generalization/Discriminator.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Generalization/Discriminator.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string Discriminator
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter reads the field directly. Only the setter goes through the handler.
				return this.discriminatorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so that change notifications fire around the store
				// update. Assigning the field directly would skip them.
				DiscriminatorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#region Handlers

		#region DiscriminatorPropertyHandler

		/// <summary>
		/// The only instance is the static Instance field, so no code outside this class constructs
		/// it.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated by framework")]
		internal sealed class DiscriminatorPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Generalization, string>
		{
			/// <summary>
			/// The constructor is private, so Instance is the single handler object.
			/// </summary>
			private DiscriminatorPropertyHandler()
			{
			}

			/// <summary>
			/// There is one shared handler for all Generalization links. It keeps no per-element
			/// state; the value lives in each element's field.
			/// </summary>
			public static readonly DiscriminatorPropertyHandler Instance = new DiscriminatorPropertyHandler();

			/// <summary>
			/// DomainProperty Id for Discriminator.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This id must equal the DomainObjectId on the Discriminator property, because
					// the handler is matched to the property by this Guid.
					return global::dorbevo.Modelling.ClassDiagrams.Generalization.DiscriminatorDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets value of Discriminator via this handler.
			/// </summary>
			/// <param name="element"><see cref="global::dorbevo.Modelling.ClassDiagrams.Generalization"/> instance.</param>
			public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.Generalization element)
			{
				// The handler is shared, so the element to read from must be supplied. A null
				// element is rejected at once.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.discriminatorPropertyStorage;
			}

			/// <summary>
			/// Sets value of Discriminator via this handler.
			/// </summary>
			/// <param name="element"><see cref="global::dorbevo.Modelling.ClassDiagrams.Generalization"/> instance.</param>
			/// <param name="newValue">New value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Generalization element, string newValue)
			{
				if (element == null)
				{
					// The handler rejects a null element before any notification is raised.
					throw new global::System.ArgumentNullException("element");
				}
				// The old value is read before the write so that both notifications can report it.
				string oldValue = this.GetValue(element);
				// String comparison here is by value, so setting an equal string does nothing and
				// raises no notifications. Null and the empty string count as different.
				if (newValue != oldValue)
				{
					// Invoke change notifications
					this.ValueChanging(element, oldValue, newValue);
					// Set new value
					element.discriminatorPropertyStorage = newValue;
					// Invoke change notifications
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#endregion

		#region Collection Querying Methods

		/// <summary>
		/// Performs a query on <see cref="global::dorbevo.Modelling.ClassDiagrams.Generalization"/> instances to get a list of instances where the linked Superclass role player 
		/// set to the given instance.
		/// </summary>
		/// <param name="superclassInstance">superclassInstance.</param>
		/// <returns>List of <see cref="global::dorbevo.Modelling.ClassDiagrams.Generalization"/> instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Generalization> GetLinksToSubtacls(global::dorbevo.Modelling.ClassDiagrams.ModelClass superclassInstance)
		{
			// This is keyed on the Superclass role, so it returns one link for each subclass of
			// superclassInstance. The result is empty when nothing derives from that class.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Generalization>(superclassInstance, global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId);
		}

		/// <summary>
		/// Performs a query on <see cref="global::dorbevo.Modelling.ClassDiagrams.Generalization"/> instances to get a list of instances where the linked Subclass role player 
		/// set to the given instance.
		/// </summary>
		/// <param name="subclassInstance">subclassInstance.</param>
		/// <returns>List of <see cref="global::dorbevo.Modelling.ClassDiagrams.Generalization"/> instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.Generalization GetLinkToSuperclass(global::dorbevo.Modelling.ClassDiagrams.ModelClass subclassInstance)
		{
			// This is keyed on the Subclass role. Its multiplicity of ZeroOne means a class has at
			// most one superclass, so the list holds at most one link.
			System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.Generalization> targetElements = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Generalization>(subclassInstance, global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId);
			// A class with no superclass has no link, so the method returns null rather than
			// throwing.
			if (targetElements.Count == 0)
			{
				return null;
			}
			else
			{
				// Because a class has at most one superclass, the first link is the only one.
				return targetElements[0];
			}
		}

		/// <summary>
		/// Given a pair of model elements, finds all links between them.
		/// </summary>
		/// <param name="source">Source element.</param>
		/// <param name="target">Target element.</param>
		/// <returns>List of <see cref="global::dorbevo.Modelling.ClassDiagrams.Generalization"/> instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Generalization> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
		{
			// A new list is built on each call, so callers get a snapshot. The list is empty when
			// no link matches.
			System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.Generalization> instances = new System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.Generalization>();
			// Only links where source is the superclass are scanned. A pair passed in the reverse
			// order therefore finds nothing.
			System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.Generalization> elementLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Generalization>(source, global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.Generalization elementLink in elementLinks)
			{
				// The call is made on target, so target must not be null.
				if (target.Equals(elementLink.Subclass))
				{
					instances.Add(elementLink);
				}
			}
			// The list is wrapped as read-only, so callers cannot change it.
			return instances.AsReadOnly();
		}

		/// <summary>
		/// Given a pair of model elements, finds the link between them.
		/// </summary>
		/// <param name="source">Source element.</param>
		/// <param name="target">Target element.</param>
		/// <returns><see cref="global::dorbevo.Modelling.ClassDiagrams.Generalization"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.Generalization GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
		{
			// This does the same scan as GetLinks but stops at the first match.
			System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.Generalization> elementLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Generalization>(source, global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.Generalization elementLink in elementLinks)
			{
				// The call is made on target, so target must not be null.
				if (target.Equals(elementLink.Subclass))
				{
					return elementLink;
				}
			}
			// The method returns null when source is not the superclass of target.
			return null;
		}
		#endregion
	}
	#endregion

	#region InterfaceHasOperation domain relationship

	/// <summary>
	/// DomainRelationship InterfaceHasOperation.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding=true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d7a0e701-824e-4e1d-b27c-c6d27e9e41ac")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class InterfaceHasOperation : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor
		/// <summary>
		/// Constructs a new InterfaceHasOperation.
		/// </summary>
		public InterfaceHasOperation(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation target)
			: 
				base((source != null) ? source.Partition : null, new Microsoft.VisualStudio.Modeling.RoleAssignment[] { new Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Constructs a new InterfaceHasOperation.
		/// </summary>
		public InterfaceHasOperation(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructs a new InterfaceHasOperation.
		/// </summary>
		public InterfaceHasOperation(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructs a new InterfaceHasOperation.
		/// </summary>
		public InterfaceHasOperation(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructs a new InterfaceHasOperation.
		/// </summary>
		public InterfaceHasOperation(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Guids
		/// <summary>
		/// InterfaceHasOperation domain class id. 
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd7a0e701, 0x824e, 0x4e1d, 0xb2, 0x7c, 0xc6, 0xd2, 0x7e, 0x9e, 0x41, 0xac);

		/// <summary>
		/// DomainRole 'Interface' (ID: 8885ec51-0737-4956-a7e7-7b3c14f1f941) in relationship InterfaceHasOperation (ID: d7a0e701-824e-4e1d-b27c-c6d27e9e41ac).
		/// </summary>
		public static readonly global::System.Guid InterfaceDomainRoleId = new global::System.Guid(0x8885ec51, 0x0737, 0x4956, 0xa7, 0xe7, 0x7b, 0x3c, 0x14, 0xf1, 0xf9, 0x41);

		/// <summary>
		/// DomainRole 'Operation' (ID: 12a15f6b-e16f-40e2-839c-258dcf740b23) in relationship InterfaceHasOperation (ID: d7a0e701-824e-4e1d-b27c-c6d27e9e41ac).
		/// </summary>
		public static readonly global::System.Guid OperationDomainRoleId = new global::System.Guid(0x12a15f6b, 0xe16f, 0x40e2, 0x83, 0x9c, 0x25, 0x8d, 0xcf, 0x74, 0x0b, 0x23);

		#endregion

		#region Role
		/// <summary>
		/// Gets or sets Interface.
		/// </summary>
		/// <value>ModelInterface.</value>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation/Interface.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Operations", Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("8885ec51-0737-4956-a7e7-7b3c14f1f941")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation/Interface.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelInterface Interface
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns the player stored against the Interface role id.
				return ((global::dorbevo.Modelling.ClassDiagrams.ModelInterface)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the role player moves this existing link to a different owning
				// interface.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method for getting the role player from the opposite end of the relationship.
		/// </summary>
		/// <param name="element"><see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation"/> instance.</param>
		/// <returns>ModelInterface.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelInterface GetInterface(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation element)
		{
			// The element passed in plays the Operation role, so the lookup returns the interface
			// that owns it. The 'as' cast gives null when the operation is not linked to any
			// interface.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelInterface;
		}

		/// <summary>
		/// Helper method for setting the role player from the opposite end of the relationship.
		/// </summary>
		/// <param name="element"><see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation"/> instance.</param>
		/// <param name="newInterface">The element that is to play the ModelInterface role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetInterface(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation element, global::dorbevo.Modelling.ClassDiagrams.ModelInterface newInterface)
		{
			// The Operation role has multiplicity One, so an operation belongs to at most one
			// interface. This call points it at newInterface.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId, newInterface);
		}

		/// <summary>
		/// Gets or sets Operation.
		/// </summary>
		/// <value>InterfaceOperation.</value>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation/Operation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Interface", PropagatesDelete=true, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("12a15f6b-e16f-40e2-839c-258dcf740b23")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation/Operation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation Operation
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The Operation role is declared with PropagatesDelete. In this embedding
				// relationship, deleting an interface or the link also deletes the operation it
				// owns.
				return ((global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the role player moves this existing link to a different operation.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method for getting the link collection from the opposite end of the relationship.
		/// </summary>
		/// <param name="element"><see cref="global::dorbevo.Modelling.ClassDiagrams.ModelInterface"/> instance.</param>
		/// <returns>InterfaceOperationCollection.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation> GetOperations(global::dorbevo.Modelling.ClassDiagrams.ModelInterface element)
		{
			// The collection is built from the interface's end of the relationship, so it lists
			// the operations the interface owns. The Interface role has multiplicity ZeroMany, so
			// the collection may be empty.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation>(element, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId);
		}
		#endregion

		#region Collection Querying Methods

		/// <summary>
		/// Performs a query on <see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation"/> instances to get a list of instances where the linked Interface role player 
		/// set to the given instance.
		/// </summary>
		/// <param name="interfaceInstance">interfaceInstance.</param>
		/// <returns>List of <see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation"/> instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> GetLinksToOperations(global::dorbevo.Modelling.ClassDiagrams.ModelInterface interfaceInstance)
		{
			// This is keyed on the Interface role, so it returns one link for each operation of
			// interfaceInstance.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation>(interfaceInstance, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId);
		}

		/// <summary>
		/// Performs a query on <see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation"/> instances to get a list of instances where the linked Operation role player 
		/// set to the given instance.
		/// </summary>
		/// <param name="operationInstance">operationInstance.</param>
		/// <returns>List of <see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation"/> instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation GetLinkToInterface(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation operationInstance)
		{
			// This is keyed on the Operation role. Its multiplicity of One means the list holds at
			// most one link.
			System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> targetElements = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation>(operationInstance, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId);
			if (targetElements.Count == 0)
			{
				// An operation with no owning interface gives null.
				return null;
			}
			else
			{
				// Because an operation has at most one owner, the first link is the only one.
				return targetElements[0];
			}
		}

		/// <summary>
		/// Given a pair of model elements, finds all links between them.
		/// </summary>
		/// <param name="source">Source element.</param>
		/// <param name="target">Target element.</param>
		/// <returns>List of <see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation"/> instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation target)
		{
			// A new list is built on each call. It is empty when no link matches.
			System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> instances = new System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation>();
			// Only links where source is the interface are scanned, so the argument order matters.
			System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> elementLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation>(source, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation elementLink in elementLinks)
			{
				// The call is made on target, so target must not be null.
				if (target.Equals(elementLink.Operation))
				{
					instances.Add(elementLink);
				}
			}
			// The list is wrapped as read-only, so callers cannot change it.
			return instances.AsReadOnly();
		}

		/// <summary>
		/// Given a pair of model elements, finds the link between them.
		/// </summary>
		/// <param name="source">Source element.</param>
		/// <param name="target">Target element.</param>
		/// <returns><see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation target)
		{
			// This does the same scan as GetLinks but returns on the first match.
			System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> elementLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation>(source, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation elementLink in elementLinks)
			{
				// The call is made on target, so target must not be null.
				if (target.Equals(elementLink.Operation))
				{
					return elementLink;
				}
			}
			// The method returns null when target is not owned by source.
			return null;
		}
		#endregion
	}
	#endregion
}
