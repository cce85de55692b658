namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Resources;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using Microsoft.VisualStudio.Modeling.Diagrams;

    // DSLTOOLS: ToolboxHelperBase class is provided as convenience to speedup adding toolbox items for your domain, you can safely remove/alter this class
    public abstract class ActivityToolboxHelperBase
    {
        /// <summary>
        /// Requires a service provider because the store built in CreateToolboxItems resolves its
        /// services through it; a null provider fails here instead of later inside the store.
        /// </summary>
        protected ActivityToolboxHelperBase(IServiceProvider serviceProvider)
        {
            if (serviceProvider == null)
            {
                throw new ArgumentNullException("serviceProvider");
            }
            this.sp = serviceProvider;
        }

        /// <summary>
        /// These strings must match the ToolboxItemFilter attributes on the designer, since every
        /// item below marks this one as Require and is hidden wherever it does not match.
        /// </summary>
        public const string ToolboxFilterString = "Activity.1.0";          // used to filter toolbox items
        /// <summary>
        /// Extra, non-required filter on the flow connector item so the connection tool can be
        /// matched to the flow relationship.
        /// </summary>
        public const string FlowFilterString = "Flow.1.0";        // used to filter toolbox items
        /// <summary>
        /// Extra, non-required filter on the comment-link connector item, used the same way as
        /// FlowFilterString.
        /// </summary>
        public const string CommentSubjectsFilterString = "CommentSubjects.1.0";          // used to filter toolbox items

        private IServiceProvider sp;
        protected IServiceProvider ServiceProvider
        {
            get { return this.sp; }
        }
        /// <summary>
        /// Default toolbox tab name where DSL items should be added, this name could be overriden by registering a ToolboxTabName attribute
        /// on the DomainModel specialization
        /// </summary>
        public static string DefaultToolboxTabName
        {
            // Looked up on each call in the current UI culture, so the tab name follows the IDE
            // language and must agree with the tab string passed to each item.
            get { return ActivityDomainModel.SingletonResourceManager.GetString("ActivityToolboxTab", CultureInfo.CurrentUICulture); }
        }
        /// <summary>
        /// Default number of toolbox items to be added to the toolbox, in your custom helper ensure you will update this number when adding or removing items
        /// </summary>
        public static int DefaultToolboxTabToolboxItemsCount
        {
            // Must equal the number of items CreateToolboxItems adds, ten now; change it whenever
            // an item is added or removed.
            get { return 10; }
        }
        /// <summary>
        /// Create Toolbox items for this DSL. Called by the DSL package when adding tool box items, you can override to change this behavior
        /// </summary>
        public virtual IList<ModelingToolboxItem> CreateToolboxItems()
        {
            // Builds one toolbox item per tool, with priorities 1 to 10 setting the display order
            // inside the tab.
            List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>();
            // Using store id resolution to get String resources in appropriate culture context
            using (Store store = new Store(ServiceProvider, typeof(CoreDesignSurfaceDomainModel), typeof(ActivityDomainModel)))
            {
                ResourceManager rm = ActivityDomainModel.SingletonResourceManager;
                CultureInfo culture = CultureInfo.CurrentUICulture;
                // Element creation must happen inside a transaction, and the transaction is rolled
                // back afterwards, so the temporary elements never stay in the store.
                using (Transaction t = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
                {
                    // Each item takes its display name, bitmap, tab and tooltip from the resource
                    // manager in the UI culture; a missing resource key gives a null string or
                    // image instead of an exception.
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "TaskToolboxItem",
                            /*int priority*/1,
                            /*string display*/rm.GetString("TaskToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("TaskToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "CreateTaskF1Keyword", //F1Keyword
                            /*string toolTipText*/rm.GetString("TaskToolboxTooltip", culture),
                            CreateElementToolPrototype(store, Task.DomainClassId),
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                            }
                        )
                    );
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "StartPointToolboxItem",
                            /*int priority*/2,
                            /*string display*/rm.GetString("StartPointToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("StartPointToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "CreateStartStateF1Keyword", //F1Keyword
                            /*string toolTipText*/rm.GetString("StartPointToolboxTooltip", culture),
                            CreateElementToolPrototype(store, StartPoint.DomainClassId),
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                            }
                        )
                    );
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "EndPointToolboxItem",
                            /*int priority*/3,
                            /*string display*/rm.GetString("EndPointToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("EndPointToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "CreateFinalStateF1Keyword", //F1Keyword
                            /*string toolTipText*/rm.GetString("EndPointToolboxTooltip", culture),
                            CreateElementToolPrototype(store, EndPoint.DomainClassId),
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                            }
                        )
                    );
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "MergeBranchToolboxItem",
                            /*int priority*/4,
                            /*string display*/rm.GetString("MergeBranchToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("MergeBranchToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "CreateMergeBranchF1Keyword", //F1Keyword
                            /*string toolTipText*/rm.GetString("MergeBranchToolboxTooltip", culture),
                            CreateElementToolPrototype(store, MergeBranch.DomainClassId),
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                            }
                        )
                    );
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "SynchronizationToolboxItem",
                            /*int priority*/5,
                            /*string display*/rm.GetString("SynchronizationToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("SynchronizationToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "Synchronization", //F1Keyword
                            /*string toolTipText*/rm.GetString("SynchronizationToolboxTooltip", culture),
                            CreateElementToolPrototype(store, Synchronization.DomainClassId),
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                            }
                        )
                    );
                    // Connector tools carry a null prototype, so dragging them creates nothing;
                    // the link is built when the user picks both ends.
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "FlowToolboxItem",
                            /*int priority*/6,
                            /*string display*/rm.GetString("FlowToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("FlowToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "ConnectFlowF1Keyword", //F1Keyword
                            /*string toolTipText*/rm.GetString("FlowToolboxTooltip", culture),
                            (ElementGroupPrototype)null, //We can't use a prototype for a ConnectionBuilder, since we don't know the from/to ends
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                                , new ToolboxItemFilterAttribute(FlowFilterString) //Add filter that represents Role / RolePlayer Chain
                            }
                            )
                    );
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "ObjectInStateToolboxItem",
                            /*int priority*/7,
                            /*string display*/rm.GetString("ObjectInStateToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("ObjectInStateToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "CreateObjectInStateF1Keyword", //F1Keyword
                            /*string toolTipText*/rm.GetString("ObjectInStateToolboxTooltip", culture),
                            CreateElementToolPrototype(store, ObjectInState.DomainClassId),
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                            }
                        )
                    );
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "CommentToolboxItem",
                            /*int priority*/8,
                            /*string display*/rm.GetString("CommentToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("CommentToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "CreateCommentF1Keyword", //F1Keyword
                            /*string toolTipText*/rm.GetString("CommentToolboxTooltip", culture),
                            CreateElementToolPrototype(store, Comment.DomainClassId),
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                            }
                        )
                    );
                    // Same as the flow item: a connector with no prototype, marked by its own
                    // filter string.
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "CommentSubjectsToolboxItem",
                            /*int priority*/9,
                            /*string display*/rm.GetString("CommentSubjectsToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("CommentSubjectsToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "ConnectCommentSubjectsF1Keyword", //F1Keyword
                            /*string toolTipText*/rm.GetString("CommentSubjectsToolboxTooltip", culture),
                            (ElementGroupPrototype)null, //We can't use a prototype for a ConnectionBuilder, since we don't know the from/to ends
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                                , new ToolboxItemFilterAttribute(CommentSubjectsFilterString) //Add filter that represents Role / RolePlayer Chain
                            }
                            )
                    );
                    toolboxItems.Add(
                        new ModelingToolboxItem(
                            "ActorToolboxItem",
                            /*int priority*/10,
                            /*string display*/rm.GetString("ActorToolboxItem", culture),
                            /*Bitmap bitmap*/(Bitmap)ImageHelper.GetImage(rm.GetObject("ActorToolboxBitmap", culture)),
                            "ActivityToolboxTab",
                            /*tab*/rm.GetString("ActivityToolboxTab", culture),
                            "Actor", //F1Keyword
                            /*string toolTipText*/rm.GetString("ActorToolboxTooltip", culture),
                            CreateElementToolPrototype(store, Actor.DomainClassId),
                            new ToolboxItemFilterAttribute[] {
                                new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)
                            }
                        )
                    );
                    // Rollback rather than commit: the prototypes have already captured the
                    // elements, so the temporary elements are thrown away.
                    t.Rollback();
                }
            }
            return toolboxItems;
        }

        /// <summary>
        /// Create a new prototype tool using the specified store and domain class
        /// </summary>
        /// <param name="store">Store holding the element to create</param>
        /// <param name="domainClassId">Domain class to create.</param>
        protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
        {
            // The element is created outside any diagram, so the prototype holds only the model
            // element and no shape.
            ModelElement element = store.ElementFactory.CreateElement(domainClassId);
            ElementGroup group = new ElementGroup(store.DefaultPartition);
            // The true argument also adds the element's embedded children, so the prototype
            // carries the whole element graph.
            group.AddGraph(element, true);
            return group.CreatePrototype();
        }
    }
}
