using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Simple moniker resolver that can be used as a base implementation of a custom
	/// moniker solver. Most Dsl's should be able to use this as is, but you may overwrite
	/// it if needed
	/// </summary>
	public class ComponentsDesignerSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
        /// <summary>
        /// Used to find the serializer for each domain class when deciding on and naming monikers.
        /// </summary>
        private DomainXmlSerializerDirectory directory;
        public ComponentsDesignerSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory) : base(store)
		{
            if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
            this.directory = directory;
		}
		/// <summary>
		/// Checks whether a moniker can be created for the passed in domain class
		/// </summary>
		/// <param name="domainClassInfo">Domain class to check.</param>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			// Returns false once disposed, without a directory, or for a null class, rather than
			// throwing.
			if (IsDisposed || directory == null || domainClassInfo == null)
			{
				return false;
			}
            DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
            // Only classes whose serializer declares a non-empty moniker tag can be monikerized,
            // so ComponentDiagram never is.
            return serializer != null && !String.IsNullOrEmpty(serializer.MonikerTagName);							
		}
		/// <summary>
		/// Calculates the QualifiedName attribute value that will be written out for the match
		/// This is usually the FullName, but it doesn't have to be.
		/// </summary>
		protected override string CalculateQualifiedName(ModelElement mel)
		{
			if (IsDisposed || directory == null || mel == null)
			{
				// Returns an empty string rather than null after disposal or for a null element.
				return String.Empty;
			}
			string qualifiedName = String.Empty;
            DomainClassXmlSerializer serializer = directory.GetSerializer(mel.GetDomainClass().Id);
            if (serializer != null)
			{
                // The element's own serializer decides the name. Without a serializer the name
                // stays empty.
                qualifiedName = serializer.CalculateQualifiedName(directory, mel);
            }
            return qualifiedName;
        }

        /// <summary>
        /// Callback routine from SimpleMonikerResolver for when a moniker can not be resolved. 
        /// This needs to be implemented because the Dsl Framework should not know how to create
        /// designer messages.
        /// </summary>
        /// <param name="serializationResult"></param>
        /// <param name="moniker"></param>
        protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// Messages are attached to a result, so with no result nothing is reported.
			if (serializationResult != null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}
        /// <summary>
        /// Callback routine from SimpleMonikerResolver for when a moniker resolves to a link and another link's (source, target) tuple already exists.
        /// This needs to be implemented because the Dsl Framework should not know how to create
        /// designer messages.
        /// </summary>
        /// <param name="serializationResult"></param>
        /// <param name="moniker"></param>       
        protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			// The message is reported first, then the base handling runs.
			base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
		}
        /// <summary>
        /// Callback routine from SimpleMonikerResolver for when a moniker resolves to more than one (1) element.
        /// This needs to be implemented because the Dsl Framework should not know how to create
        /// designer messages.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="moniker"></param>
        /// <param name="element1"></param>
        /// <param name="element2"></param>
        protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			if (context != null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			// The message is reported before the base handling, as for duplicate links.
			base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}
        /// <summary>
        /// Returns the text, if any, to use for an exception message in the case of an unresolved moniker.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override string UnresolvedMonikerExceptionMessage
		{
			[DebuggerStepThrough]
			get
			{
				// The text is looked up from resources under "CannotOpenDocument".
				return ComponentsDesignerSerializationBehaviorSerializationMessages.ResourceManager.GetString("CannotOpenDocument");
			}
		}
	}
}
