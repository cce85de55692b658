namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Helper methods for help keyword
    /// </summary>
    public class UseCasesHelpKeywordHelper : UseCasesHelpKeywordHelperBase
    {
        /// <summary>
        /// Creates a new UseCasesHelpKeywordHelper instance.
        /// </summary>
        protected UseCasesHelpKeywordHelper()
        {
        }

        /// <summary>
        /// Gets the help keyword helper instance.
        /// </summary>
        public static UseCasesHelpKeywordHelper Instance
        {
            get
            {
                return null;
            }
        }
    }
}
