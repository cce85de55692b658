namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// A custom directive processor that uses the TAUseCasesDirectiveProcessor base class to load
    /// a TAUseCases model and diagram and provide the loaded model to the t4 template.
    /// </summary>
    public sealed class TAUseCasesDirectiveProcessor : TAUseCasesDirectiveProcessorBase
    {
        /// <summary>
        /// Creates a new TAUseCasesDirectiveProcessor instance.
        /// </summary>
        public TAUseCasesDirectiveProcessor() : base()
        {
        }
    }
}
