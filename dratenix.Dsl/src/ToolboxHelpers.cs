using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region ToolboxHelperBase class

	/// <summary>
	/// Provides methods to create toolbox items for the tools registered by the dratenix DSL. 
	/// </summary>
	public abstract class dratenixToolboxHelperBase
	{
		/// <summary>
		/// A ToolboxItemFilter is a useful way of identifying a related group of
		/// tools displayed in a toolbox, and the designer
		/// supports a set of common ToolboxItemFilters.
		/// </summary>
		/// <remarks>
		/// The general filter type is represented via a string filter that may be customized by a
		/// specific implementation of a DomainModel. This string differentiates the tools
		/// registered via this tool provider from all other tools in the application.
		/// Note that DomainModels have automatically translated the customized filter string to the
		/// cannonical ToolboxItemFilterType.Custom type, and the users of these toolbox items
		/// should be aware that they are using a more generalized type of filter. As such, those
		/// users should have additional logic that examines the string value of the filter in
		/// addition to the actual filter type when making certain types of filtering
		/// determinations.
		/// </remarks>
		public const string ToolboxFilterString = "dratenix.1.0";

		/// <summary>
		/// A ToolboxItemFilter is a useful way of identifying a related group of
		/// connectors (Associations, Containment and Generalizations) displayed in a toolbox, and the designer
		/// supports a set of common ToolboxItemFilters.
		/// </summary>
		/// <remarks>
		/// The Association filter type is represented via a string filter that may be customized by a
		/// specific implementation of a DomainModel. This string differentiates the tools
		/// registered via this tool provider from all other tools in the application and identifies
		/// the tool as an Association.
		/// Note that DomainModels have automatically translated the customized filter string to the
		/// cannonical ToolboxItemFilterType.Custom type, and the users of these toolbox items
		/// should be aware that they are using a more generalized type of filter. As such, those
		/// users should have additional logic that examines the string value of the filter in
		/// addition to the actual filter type when making certain types of filtering
		/// determinations.
		/// </remarks>
		public const string AssociationFilterString = "Association.1.0";

		/// <summary>
		/// A ToolboxItemFilter is a useful way of identifying a related group of
		/// connectors (Associations, Containment and Generalizations) displayed in a toolbox, and the designer
		/// supports a set of common ToolboxItemFilters.
		/// </summary>
		/// <remarks>
		/// The Containment filter type is represented via a string filter that may be customized by a
		/// specific implementation of a DomainModel. This string differentiates the tools
		/// registered via this tool provider from all other tools in the application and identifies
		/// the tool as a Containment.
		/// Note that DomainModels have automatically translated the customized filter string to the
		/// cannonical ToolboxItemFilterType.Custom type, and the users of these toolbox items
		/// should be aware that they are using a more generalized type of filter. As such, those
		/// users should have additional logic that examines the string value of the filter in
		/// addition to the actual filter type when making certain types of filtering
		/// determinations.
		/// </remarks>
		public const string ContainmentFilterString = "Containment.1.0";

		/// <summary>
		/// A ToolboxItemFilter is a useful way of identifying a related group of
		/// connectors (Associations, Containment and Generalizations) displayed in a toolbox, and the designer
		/// supports a set of common ToolboxItemFilters.
		/// </summary>
		/// <remarks>
		/// The Generalization filter type is represented via a string filter that may be customized by a
		/// specific implementation of a DomainModel. This string differentiates the tools
		/// registered via this tool provider from all other tools in the application and identifies
		/// the tool as an Generalization.
		/// Note that DomainModels have automatically translated the customized filter string to the
		/// cannonical ToolboxItemFilterType.Custom type, and the users of these toolbox items
		/// should be aware that they are using a more generalized type of filter. As such, those
		/// users should have additional logic that examines the string value of the filter in
		/// addition to the actual filter type when making certain types of filtering
		/// determinations.
		/// </remarks>
		public const string GeneralizationFilterString = "Generalization.1.0";

		/// <summary>
		/// A ToolboxItemFilter is a useful way of identifying a related group of
		/// connectors (CommentLinks) displayed in a toolbox, and the designer
		/// supports a set of common ToolboxItemFilters.
		/// </summary>
		/// <remarks>
		/// The Comment Link filter type is represented via a string filter that may be customized by a
		/// specific implementation of a DomainModel. This string differentiates the tools
		/// registered via this tool provider from all other tools in the application and identifies
		/// the tool as a Comment Link.
		/// Note that DomainModels have automatically translated the customized filter string to the
		/// cannonical ToolboxItemFilterType.Custom type, and the users of these toolbox items
		/// should be aware that they are using a more generalized type of filter. As such, those
		/// users should have additional logic that examines the string value of the filter in
		/// addition to the actual filter type when making certain types of filtering
		/// determinations.
		/// </remarks>
		public const string CommentLinkFilterString = "CommentLink.1.0";

		/// <summary>
		/// Set once by the constructor and never reassigned, so it always holds the provider passed
		/// in.
		/// </summary>
		private IServiceProvider sp;

		/// <summary>
		/// Initializes a new instance of the <see cref="dratenixToolboxHelperBase"/> class.
		/// </summary>
		/// <param name="serviceProvider">The service provider to use to get access to
		/// other services.</param>
		protected dratenixToolboxHelperBase(IServiceProvider serviceProvider)
		{
			// The constructor rejects null, so every later use of ServiceProvider can assume a
			// non-null value.
			if (serviceProvider == null)
			{
				throw new ArgumentNullException("serviceProvider");
			}
			this.sp = serviceProvider;
		}

		/// <summary>
		/// Gets the service provider that this instance was initialized with. 
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get
			{
				return this.sp;
			}
		}

		/// <summary>
		/// The name of the tab into which the default group of toolbox items for this domain model will be loaded.
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get
			{
				// The same resource key also serves as the tab's fixed identifier in every toolbox
				// item. This value is only its localized display name.
				return dratenixDomainModel.SingletonResourceManager.GetString("Persistent Object ModelToolboxTab", CultureInfo.CurrentUICulture);
			}
		}

		/// <summary>
		/// The count of default toolbox items that will be loaded for this domain model.
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				// Must equal the number of items CreateToolboxItems adds (nine, at positions 1 to
				// 9). It is used as the list capacity and as the advertised tab count, so adding
				// or removing a tool means updating it.
				return 9;
			}
		}

		/// <summary>
		/// Creates the toolbox items for the tools registered by the dratenix DSL.
		/// </summary>
		/// <returns>A new <see cref="IList`1"/> containing ModelingToolboxItems for all the tools handled by this tool helper.</returns>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
		
			// Declared outside the try so the finally block can dispose the store even when
			// building an item throws.
			Store store = null;
			try
			{
				// Capacity is taken from DefaultToolboxTabToolboxItemsCount so the list is not
				// resized while the nine tools are added.
				List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>(DefaultToolboxTabToolboxItemsCount);
			
				// This store exists only to host the prototype elements. It loads the core
				// design-surface model and the dratenix model so the element factory can create
				// instances of the domain classes used below. The returned items outlive it,
				// because it is disposed before the caller receives the list.
				store = new Store(this.ServiceProvider, typeof(CoreDesignSurfaceDomainModel), typeof(dratenixDomainModel));
				// Every label, bitmap and tooltip below comes from this one resource manager. A
				// missing key yields null rather than an exception.
				ResourceManager resourceManager = dratenixDomainModel.SingletonResourceManager;
				// Strings are resolved once, using the UI culture current at the time of the call.
				// Items already created do not follow a later culture change.
				CultureInfo culture = CultureInfo.CurrentUICulture;
				// Elements are created inside this transaction because the store allows changes
				// only within one. The connector tools pass a null prototype and are told apart by
				// their second filter string instead.
				using (Transaction transaction = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
				{
					// Add tool for Persistent Root Object domain class.
					toolboxItems.Add(new ModelingToolboxItem("PersistentRootObjectToolToolboxItem",
						1,
						resourceManager.GetString("PersistentRootObjectToolToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("PersistentRootObjectToolToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"PersistentRootObjectF1Keyword",
						resourceManager.GetString("PersistentRootObjectToolToolboxTooltip", culture),
						this.CreateElementToolPrototype(store, PersistentRootObject.DomainClassId),
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));


					// Add tool for Persistent Object domain class.
					toolboxItems.Add(new ModelingToolboxItem("PersistentObjectToolToolboxItem",
						2,
						resourceManager.GetString("PersistentObjectToolToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("PersistentObjectToolToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"PersistentObjectF1Keyword",
						resourceManager.GetString("PersistentObjectToolToolboxTooltip", culture),
						this.CreateElementToolPrototype(store, PersistentObject.DomainClassId),
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));


					// Add tool for Property domain class.
					toolboxItems.Add(new ModelingToolboxItem("PropertyToolboxItem",
						3,
						resourceManager.GetString("PropertyToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("PropertyToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"PropertyF1Keyword",
						resourceManager.GetString("PropertyToolboxTooltip", culture),
						this.CreateElementToolPrototype(store, Property.DomainClassId),
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));


					// Add tool for Method domain class.
					toolboxItems.Add(new ModelingToolboxItem("MethodToolboxItem",
						4,
						resourceManager.GetString("MethodToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("MethodToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"MethodF1Keyword",
						resourceManager.GetString("MethodToolboxTooltip", culture),
						this.CreateElementToolPrototype(store, Method.DomainClassId),
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));


					// Add tool for Association domain relationship.
					toolboxItems.Add(new ModelingToolboxItem("AssociationToolboxItem",
						5,
						resourceManager.GetString("AssociationToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("AssociationToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"ConnectAssociationF1Keyword",
						resourceManager.GetString("AssociationToolboxTooltip", culture),
						(ElementGroupPrototype)null,
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(AssociationFilterString) }));
					
					// Add tool for Containment domain relationship.
					toolboxItems.Add(new ModelingToolboxItem("ContainmentToolboxItem",
						6,
						resourceManager.GetString("ContainmentToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("ContainmentToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"ContainmentF1Keyword",
						resourceManager.GetString("ContainmentToolboxTooltip", culture),
						(ElementGroupPrototype)null,
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(ContainmentFilterString) }));
					
					// Add tool for Generalization domain relationship.
					toolboxItems.Add(new ModelingToolboxItem("GeneralizationToolboxItem",
						7,
						resourceManager.GetString("GeneralizationToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("GeneralizationToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"GeneralizationF1Keyword",
						resourceManager.GetString("GeneralizationToolboxTooltip", culture),
						(ElementGroupPrototype)null,
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(GeneralizationFilterString) }));

					// Add tool for Comment domain class.
					toolboxItems.Add(new ModelingToolboxItem("CommentToolboxItem",
						8,
						resourceManager.GetString("CommentToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("CommentToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"CommentF1Keyword",
						resourceManager.GetString("CommentToolboxTooltip", culture),
						this.CreateElementToolPrototype(store, Comment.DomainClassId),
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));
					
					// Add tool for Comment Link domain relationship.
					toolboxItems.Add(new ModelingToolboxItem("CommentLinkToolboxItem",
						9,
						resourceManager.GetString("CommentLinkToolboxItem", culture),
						(Bitmap)ImageHelper.GetImage(resourceManager.GetObject("CommentLinkToolboxBitmap", culture)),
						"Persistent Object ModelToolboxTab",
						resourceManager.GetString("Persistent Object ModelToolboxTab", culture),
						"CommentsReferenceTypesF1Keyword",
						resourceManager.GetString("CommentLinkToolboxTooltip", culture),
						(ElementGroupPrototype)null,
						new ToolboxItemFilterAttribute[] {
							new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require),
							new ToolboxItemFilterAttribute(CommentLinkFilterString) }));
					// Rolling back discards the elements that were created only to build
					// prototypes, so nothing from them is committed to the store.
					transaction.Rollback();
				}
				// Returned after the transaction has ended. The finally block then disposes the
				// store.
				return toolboxItems;
			}
			finally
			{
				// Null only when the Store constructor itself threw.
				if (store != null)
				{
					store.Dispose();
				}
			}
		}

		/// <summary>
		/// Creates an ElementGroupPrototype containing a single element whose 
		/// DomainClass has the specified Id. Instances of this tool will cause an
		/// element of this type to be added to the ModelingDocData.
		/// </summary>
		/// <param name="store">The store in which the prototype lives.</param>
		/// <param name="domainClassId">The id of the DomainClass of the prototyped element.</param>
		/// <returns>The ElementGroupPrototype.</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// Must run inside an open transaction on this store, as CreateToolboxItems provides.
			// The new element is created only to be turned into a prototype.
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			// The group lives in the store's default partition, the same partition the element was
			// created in.
			ElementGroup elementGroup = new ElementGroup(store.DefaultPartition);
			elementGroup.AddGraph(element, true);
			// The tool places a new element built from this prototype when used, not the element
			// created here.
			return elementGroup.CreatePrototype();
		}
	}
	#endregion

	#region ToolboxHelper class

	/// <summary>
	/// Toolbox Helper class for the dratenixDomainModel. 
	/// </summary>
	/// <remarks>
	/// This class holds the code necessary to create the tools that we want
	/// to expose in the toolbox for this DSL. It is expected that this class will be
	/// customized in order to provide more specialized tool instances.
	/// </remarks>
	public class dratenixToolboxHelper : dratenixToolboxHelperBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="dratenixToolboxHelper"/> class.
		/// </summary>
		/// <param name="serviceProvider">The service provider to use to get access to
		/// other services.</param>
		public dratenixToolboxHelper(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
	#endregion

}
