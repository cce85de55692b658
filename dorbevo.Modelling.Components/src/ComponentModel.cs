#pragma warning disable 1591

using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using System.Collections.Generic;
using System.Globalization;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// ComponentModel domain class.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.ComponentModel.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.ComponentModel.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2c5066fc-a5e3-4ba6-8f9a-db79c3fcf5aa")]
	[global::System.CLSCompliant(true)]
	public class ComponentModel : global::dorbevo.Modelling.Components.NamedElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ComponentModel domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x2c5066fc, 0xa5e3, 0x4ba6, 0x8f, 0x9a, 0xdb, 0x79, 0xc3, 0xfc, 0xf5, 0xaa);

		/// <summary>
		/// Creates a ComponentModel instance in the given Partition.
		/// </summary>
		/// <param name="store">The Store in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public ComponentModel(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a ComponentModel instance in the given Partition.
		/// </summary>
		/// <param name="partition">The Partition in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public ComponentModel(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Properties
		#region ComponentModelHasComments link: ComponentModel(ComponentModel) <-> Comment(Comment)

		/// <summary>
		/// Returns a fresh view over the ComponentModelHasComments links each time it is read.
		/// Adding or removing items creates or deletes links in the store, so it must happen inside
		/// a store transaction.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment> Comments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment>(this, global::dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId);
			}
		}
		#endregion
		#region ComponentModelHasComponents link: ComponentModel(ComponentModel) <-> Component(Component)

		/// <summary>
		/// Components held by this model through ComponentModelHasComponents. Component.MergeRelate
		/// also adds pasted components here, so every component in a model is listed here,
		/// including components that are only children of another component.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component> Components
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component>(this, global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentModelDomainRoleId);
			}
		}
		#endregion
		#endregion

		#region Authored code

		/// <summary>
		/// Indicates whether subclasses of the source element can be merged into a containing element of this class.
		/// </summary>
		/// <param name="rootElement">The source output for the merge operation.</param>
		/// <param name="elementGroupPrototype">The result of the model file load containing elements that are targeted for a merge operation.</param>
		/// <returns>True if RootElement element can be merged into this element.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// The prototype is checked first, so a null prototype throws even when rootElement is
			// null.
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				// The check uses the pasted root's domain class id. The element itself does not
				// exist yet at this point.
				DomainClassInfo info = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// IsDerivedFrom also matches the class itself. Component and any subclass of it
				// can therefore be merged here.
				if (info.IsDerivedFrom(Component.DomainClassId))
				{
					return true;
				}
				if (info.IsDerivedFrom(Comment.DomainClassId))
				{
					return true;
				}
			}
			// Any other class is left to the base rule. A null rootElement also goes there.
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
				throw new global::System.ArgumentNullException("sourceElement");
			}

			// Component and Comment do not derive from each other, so the order of these two
			// checks does not change the result.
			Component sourceAsComponent = sourceElement as Component;
			if (sourceAsComponent != null)
			{
				// This creates the ComponentModelHasComponents link, which gives the pasted
				// component this model as its ComponentModel.
				this.Components.Add(sourceAsComponent);
				return;
			}

			Comment sourceAsComment = sourceElement as Comment;
			if (sourceAsComment != null)
			{
				this.Comments.Add(sourceAsComment);
				return;
			}

			// Other element kinds fall through to the base behaviour, which may reject them.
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
				throw new global::System.ArgumentNullException("sourceElement");
			}

			Component sourceAsComponent = sourceElement as Component;
			if (sourceAsComponent != null)
			{
				// Every matching link is removed, not just the first one. The role ids passed to
				// Delete mark the roles whose players must not be deleted with the link, so the
				// component and the model both survive.
				foreach (ElementLink link in ComponentModelHasComponents.GetLinks(this, sourceAsComponent))
				{
					link.Delete(ComponentModelHasComponents.ComponentModelDomainRoleId, ComponentModelHasComponents.ComponentDomainRoleId);
				}
				return;
			}

			Comment sourceAsComment = sourceElement as Comment;
			if (sourceAsComment != null)
			{
				// Same as for components: only the links are removed, never the comment or the
				// model.
				foreach (ElementLink link in ComponentModelHasComments.GetLinks(this, sourceAsComment))
				{
					link.Delete(ComponentModelHasComments.ComponentModelDomainRoleId, ComponentModelHasComments.CommentDomainRoleId);
				}
				return;
			}

			base.MergeDisconnect(sourceElement);
		}
		
		/// <summary>
		/// Custom validation for moniker ambiguity
		/// </summary>
		/// <param name="context">Validation context.</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{
			// The check is skipped while a serializing transaction is open, because monikers are
			// being resolved by the load itself at that point.
			Store store = this.Store;
			if (store.TransactionActive
				&& store.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing)
			{
				//no need to validate on the case of serializing
				return;
			}
			//Get all resolvers
			IDictionary<Guid, IMonikerResolver> resolvers = dorbevo.Modelling.Components.ComponentsDesignerSerializationHelper.Instance.GetMonikerResolvers(store);
			//Iterate over all elements
			foreach (ModelElement element in store.ElementDirectory.AllElements)
			{
				// The resolver is chosen by the domain model that owns the element's class, so
				// elements from other domain models in the store use their own resolver.
				Guid mmDomainModelId = ((DomainObjectInfo)element.GetDomainClass().DomainModel).Id;
				IMonikerResolver resolver = null;
				// Elements with no resolver, a null resolver, or a resolver that is not a
				// SimpleMonikerResolver are not checked at all.
				if (resolvers.TryGetValue(mmDomainModelId, out resolver) && resolver != null)
				{
					//SimpleMonikerResolver has an additional API of SimpleMonikerResolver.ProcessAddedElement 
					SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						//This is a SimpleMonikerResolver, we could use this additional API
						try
						{
							// Registering a second element under a moniker that is already in use
							// throws AmbiguousMonikerException. The catch logs the error and the
							// loop continues, so every clash in the store is reported, not only
							// the first.
							simpleResolver.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException ex)
						{
							// The message gets the moniker, the name of the element just
							// processed, and the name of the element it clashes with. The error is
							// attached to this model and to the other element.
							context.LogError(
									string.Format(CultureInfo.CurrentCulture, dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), ex.Moniker, Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element), Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(ex.Element)),
									"AmbiguousMoniker",
									this,
									ex.Element);
						}
					}
				}

			}

			//Dispose SimpleMonikerResolvers to return them to the pool
			foreach (IMonikerResolver resolver in resolvers.Values)
			{
				// Resolvers are disposed only after the full scan, because the same resolver
				// serves every element of its domain model.
				SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.Dispose();
				}
			}
			// The dictionary is cleared so that nothing keeps a reference to the disposed
			// resolvers.
			resolvers.Clear();
		}
		#endregion
	}
}
#pragma warning restore 1591
