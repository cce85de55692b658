namespace dorbevo.Modelling.UseCases
{
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.Modeling;

    /// <summary>
    /// Helper methods for help keyword
    /// <para>
    /// Design guidelines for class HelpKeywordHelperBase: Instances of this type are readonly
    /// </para>
    /// </summary>
    public abstract class UseCasesHelpKeywordHelperBase
    {
        #region Constructor

        /// <summary>
        /// Creates a new UseCasesHelpKeywordHelperBase instance.
        /// </summary>
        protected UseCasesHelpKeywordHelperBase()
        {
        }

        #endregion Constructor

        #region Fields

        private Dictionary<string, string> helpKeywords;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Method that populates the private table containing help keywords
        /// </summary>
        protected virtual void Initialize()
        {
            // Replaces whatever table exists with a new empty one, so an override must call this
            // before adding its entries; anything added earlier is lost.
            this.helpKeywords = new Dictionary<string, string>(0);
        }

        /// <summary>
        /// Provides access to the collection between the help keyword context strings and help keyword values
        /// </summary>
        protected IDictionary<string, string> HelpKeywords
        {
            get
            {
                // The table is created on first access here. Once a derived class has reached it
                // this way, the lookups below find it non-null and never call Initialize.
                if (this.helpKeywords == null)
                {
                    this.helpKeywords = new Dictionary<string, string>(10);
                }

                return this.helpKeywords;
            }
        }

        /// <summary>
        /// Method that returns the corresponding help keyword for a given model element
        /// </summary>
        /// <param name="modelElement">The model element to retrieve its corresponding help keyword</param>
        /// <returns>The help keyword string, or string.Empty if not found</returns>
        public virtual string GetHelpKeyword(ModelElement modelElement)
        {
            if (modelElement == null)
            {
                throw new ArgumentNullException("modelElement");
            }

            if (this.helpKeywords == null)
            {
                this.Initialize();
            }

            string helpKeyword;
            // Keyed by the runtime type's full name, so an instance of a subclass does not match
            // an entry made for its base type. Unknown types give string.Empty, never null.
            bool found = this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword);
            if (found)
            {
                return helpKeyword;
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Method that returns the corresponding help keyword for a given domain role
        /// </summary>
        /// <param name="domainRole">The domain role to retrieve its corresponding help keyword</param>
        /// <returns>The help keyword string, or string.Empty if not found</returns>
        public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
        {
            if (domainRole == null)
            {
                throw new ArgumentNullException("domainRole");
            }

            if (this.helpKeywords == null)
            {
                this.Initialize();
            }

            string helpKeyword;
            // Role keys are the relationship class full name, a slash, then the role name, e.g.
            // "Ns.Link/Source". The lookup is exact and case-sensitive.
            bool found = this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out helpKeyword);
            if (found)
            {
                return helpKeyword;
            }

            return string.Empty;
        }

        /// <summary>
        /// Method that returns the corresponding help keyword for a given domain property
        /// </summary>
        /// <param name="domainProperty">The domain property to retrieve its corresponding help keyword</param>
        /// <returns>The help keyword string, or string.Empty if not found</returns>
        public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
        {
            if (domainProperty == null)
            {
                throw new ArgumentNullException("domainProperty");
            }

            if (this.helpKeywords == null)
            {
                this.Initialize();
            }

            string helpKeyword;
            // Property keys use the owning domain class instead, e.g. "Ns.Actor/Name" for a
            // property Name declared on class Ns.Actor.
            bool found = this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out helpKeyword);
            if (found)
            {
                return helpKeyword;
            }

            return string.Empty;
        }

        #endregion Methods
    }
}
