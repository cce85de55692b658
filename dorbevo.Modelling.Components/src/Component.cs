#pragma warning disable 1591

using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Component domain class.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("577dcb5a-8df2-46bf-bc38-b06aca59d1bd")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.Component.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.Component.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class Component : global::dorbevo.Modelling.Components.Commentable
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Component domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x577dcb5a, 0x8df2, 0x46bf, 0xbc, 0x38, 0xb0, 0x6a, 0xca, 0x59, 0xd1, 0xbd);

		/// <summary>
		/// Creates a Component instance in the given Partition.
		/// </summary>
		/// <param name="store">The Store in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public Component(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a Component instance in the given Partition.
		/// </summary>
		/// <param name="partition">The Partition in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public Component(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Custom property storage

		// Declare a field of the appropriate type to provide storage for the property.
		private string kindPropertyStorage = string.Empty;
		#endregion
		#region Properties
		#region KindDomainProperty

		/// <summary>
		/// Kind domain property Id.
		/// </summary>
		public static readonly global::System.Guid KindDomainPropertyId = new System.Guid(0x1e36be51, 0xb5d0, 0x450b, 0x9d, 0x73, 0x02, 0x1b, 0x3e, 0x71, 0xd4, 0x4d);

		/// <summary>
		/// Summary = Kind
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.Component/Kind.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1e36be51-b5d0-450b-9d73-021b3e71d44d")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.Component/Kind.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Kind
		{
			// The getter reads the field directly. Only the setter goes through the handler.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.kindPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The setter goes through the handler so that the store sees the change (events,
				// undo). Writing kindPropertyStorage directly would bypass that.
				global::dorbevo.Modelling.Components.Component.KindPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Handles changes to the value of the Kind domain property.
		/// </summary>
		internal sealed class KindPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.Components.Component, string>
		{
			/// <summary>
			/// The constructor is private, so the handler is used only through Instance.
			/// </summary>
			private KindPropertyHandler()
			{
			}

			/// <summary>
			/// Gets the metadata Id of the domain property.
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.Components.Component.KindDomainPropertyId;
				}
			}

			/// <summary>
			/// The singleton instance of the handler class.
			/// </summary>
			public static readonly global::dorbevo.Modelling.Components.Component.KindPropertyHandler Instance = new global::dorbevo.Modelling.Components.Component.KindPropertyHandler();

			/// <summary>
			/// Gets the value of the domain property.
			/// </summary>
			/// <param name="element">An instance of the ModelElement that has the property, <see cref="global::dorbevo.Modelling.Components.Component"/>.</param>
			/// <returns>The value stored for the domain property.</returns>
			public sealed override string GetValue(global::dorbevo.Modelling.Components.Component element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the raw field, which starts as an empty string, not null.
				return element.kindPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the domain property.
			/// </summary>
			/// <param name="element">An instance of the ModelElement that has the property, <see cref="global::dorbevo.Modelling.Components.Component"/>.</param>
			/// <param name="newValue">The new value to store.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.Components.Component element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Strings are compared by value. Setting the same text again changes nothing and
				// raises no events.
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					// ValueChanging runs before the field is written and ValueChanged runs after
					// it. Both receive the old and new values.
					ValueChanging(element, oldValue, newValue);
					element.kindPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region ComponentHasPorts link: Component(Component) <-> ComponentPort(Port)

		/// <summary>
		/// Ports owned by this component through ComponentHasPorts. A port has at most one
		/// Component.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> Ports
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>(this, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
			}
		}
		#endregion
		#region ComponentModelHasComponents link: ComponentModel(ComponentModel) <-> Component(Component)

		public virtual global::dorbevo.Modelling.Components.ComponentModel ComponentModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when the component is not in any model. MergeRelate and
				// MergeDisconnect throw in that case.
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentDomainRoleId) as global::dorbevo.Modelling.Components.ComponentModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a model replaces the existing link, and assigning null removes it.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentDomainRoleId, value);
			}
		}
		#endregion
		#region Generalization link: Component(Subclass) <-> Component(Superclass)

		/// <summary>
		/// Components that name this one as their Superclass, with this component in the Superclass
		/// role of Generalization.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component> Subclasses
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component>(this, global::dorbevo.Modelling.Components.Generalization.SuperclassDomainRoleId);
			}
		}

		/// <summary>
		/// A component has at most one Superclass. Assigning a new one replaces the old link.
		/// </summary>
		public virtual global::dorbevo.Modelling.Components.Component Superclass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.Components.Generalization.SubclassDomainRoleId) as global::dorbevo.Modelling.Components.Component;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.Components.Generalization.SubclassDomainRoleId, value);
			}
		}
		#endregion
		#region ComponentReferencesChildren link: Component(Parent) <-> Component(Child)

		/// <summary>
		/// Components linked as children of this one through ComponentReferencesChildren.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component> Children
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component>(this, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId);
			}
		}

		/// <summary>
		/// A component has at most one Parent. Null means it is not the child of any component.
		/// </summary>
		public virtual global::dorbevo.Modelling.Components.Component Parent
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId) as global::dorbevo.Modelling.Components.Component;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId, value);
			}
		}
		#endregion
		#endregion

		#region Authored code

		/// <summary>
		/// Indicates whether the source element can be merged into a container of this class.
		/// </summary>
		/// <param name="rootElement">The source output for the merge operation.</param>
		/// <param name="elementGroupPrototype">The result of the model file load containing elements that are targeted for a merge operation.</param>
		/// <returns>True if RootElement element can be merged into this element.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new System.ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				DomainClassInfo info = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// A component pasted onto a component becomes a child of it, as MergeRelate shows.
				if (info.IsDerivedFrom(Component.DomainClassId))
				{
					return true;
				}
				// Both InPort and OutPort pass, because both derive from ComponentPort.
				if (info.IsDerivedFrom(dorbevo.Modelling.Components.ComponentPort.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Creates a relationship between the elements.
		/// </summary>
		/// <param name="sourceElement">The element to be related to this one.</param>
		/// <param name="elementGroup">Contains information about the grouping of elements.</param>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}

			Component sourceAsComponent = sourceElement as Component;
			if (sourceAsComponent != null)
			{
				// The model is looked up before anything is linked. If this component has no
				// model, the paste throws and no link is created.
				global::dorbevo.Modelling.Components.ComponentModel componentModel = this.ComponentModel;
				if (componentModel == null)
				{
					throw new System.InvalidOperationException("Null encountered while traversing path 'ComponentModelHasComponents.ComponentModel/!ComponentModel/.Components'.");
				}
				// The pasted component is owned by the model, not by this component. Only a
				// ComponentReferencesChildren link ties it to this component.
				componentModel.Components.Add(sourceAsComponent);
				// The order of the two adds is fixed: the model link first, then the child link.
				// Both must exist for the pasted component to show as both a model member and a
				// child.
				this.Children.Add(sourceAsComponent);
				return;
			}

			dorbevo.Modelling.Components.ComponentPort sourceAsComponentPort = sourceElement as dorbevo.Modelling.Components.ComponentPort;
			if (sourceAsComponentPort != null)
			{
				// The port joins this component's Ports. A port that already belongs to another
				// component has that link replaced, because a port has only one Component.
				this.Ports.Add(sourceAsComponentPort);
				return;
			}

			base.MergeRelate(sourceElement, elementGroup);
		}
		
		/// <summary>
		/// Removes a relationship between the elements.
		/// </summary>
		/// <param name="sourceElement">The element to be disconnected from this one.</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}

			Component sourceAsComponent = sourceElement as Component;
			if (sourceAsComponent != null)
			{
				// This path needs a model for the same reason as MergeRelate, and it throws before
				// any link is removed.
				global::dorbevo.Modelling.Components.ComponentModel componentModel = this.ComponentModel;
				if (componentModel == null)
				{
					throw new System.InvalidOperationException("Null encountered while traversing path 'ComponentModelHasComponents.ComponentModel/!ComponentModel/.Components'.");
				}
				// The model link is removed first, then the child link, which mirrors the order in
				// MergeRelate. The role ids keep the component itself from being deleted.
				foreach (ElementLink link in global::dorbevo.Modelling.Components.ComponentModelHasComponents.GetLinks(componentModel, sourceAsComponent))
				{
					link.Delete(global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentModelDomainRoleId, global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentDomainRoleId);
				}
				// Only child links from this component to the source are removed. Child links to
				// other parents are untouched.
				foreach (ElementLink link in global::dorbevo.Modelling.Components.ComponentReferencesChildren.GetLinks(this, sourceAsComponent))
				{
					link.Delete(global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId);
				}
				return;
			}

			dorbevo.Modelling.Components.ComponentPort sourceAsComponentPort = sourceElement as dorbevo.Modelling.Components.ComponentPort;
			if (sourceAsComponentPort != null)
			{
				// Removes the port's ownership link only, not the port.
				foreach (ElementLink link in global::dorbevo.Modelling.Components.ComponentHasPorts.GetLinks(this, sourceAsComponentPort))
				{
					link.Delete(global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId);
				}
				return;
			}

			base.MergeDisconnect(sourceElement);
		}
		#endregion
	}
}
#pragma warning restore 1591
