/*
 * Concrete toolbox helper; all toolbox item creation is inherited from the abstract base.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
    using System;

    public class ActivityToolboxHelper: ActivityToolboxHelperBase
    {
        /// <summary>
        /// The base constructor throws ArgumentNullException when serviceProvider is null.
        /// </summary>
        public ActivityToolboxHelper( IServiceProvider serviceProvider)
            :
            base(serviceProvider)
        {
        }
    }
}
