namespace dorbevo.Modelling.UseCases
{
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    using Microsoft.VisualStudio.TextTemplating;
    using dorbevo.Common;

    /// <summary>
    /// A custom directive processor base class that will handle the loading of a TAUseCases model
    /// and diagram and provide the loaded model to the t4 template. This directive processor is
    /// based upon PropertyValueDirectiveProcessor, which is discussed further at
    /// http://msdn2.microsoft.com/en-us/library/bb126582.aspx.
    /// <para>
    /// Design guidelines: Instances of this type are not thread safe due to transient state
    /// maintained between the invocation of some methods.
    /// </para>
    /// </summary>
    public class TAUseCasesDirectiveProcessorBase : RequiresProvidesDirectiveProcessor
    {
        /// <summary>
        /// The name of the TAUseCases directive processor.
        /// </summary>
        public const string TAUseCasesDirectiveProcessorName = "TAUseCasesDirectiveProcessor";

        #region Parameter Constants

        /// <summary>
        /// These are argument names read from the directive's requires list, e.g.
        /// requires="FileName='Model.uc'".
        /// </summary>
        private const string requiresFileParameter = "FileName";
        private const string requiresValidationParameter = "Validation";

        private const string providesModelParameter = "UseCaseModel";

        /// <summary>
        /// The default provides value equals the argument name, so the generated property is called
        /// UseCaseModel unless the template renames it.
        /// </summary>
        private const string defaultProvidesModelParameter = "UseCaseModel";

        #endregion Parameter Constants

        private const string supportedDirectiveName = "TAUseCases";

        #region Members

        /// <summary>
        /// Records that the members shared by the whole run have been emitted. This keeps
        /// ConvertUseCaseModelRelativePathToTemplateRelativePath to one copy per run, even when
        /// several TAUseCases directives add members to the same generated class.
        /// </summary>
        private bool oneTimeCodeGenerated;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Creates a new TAUseCasesDirectiveProcessorBase instance.
        /// </summary>
        public TAUseCasesDirectiveProcessorBase()
            : base()
        {
        }

        #endregion Constructors

        #region Methods

        #region Protected Overrides

        /// <summary>
        /// Gets a friendly name for the directive processor. This is the name that will appear in
        /// the error list and is primarily meaningful for debugging.
        /// </summary>
        protected override string FriendlyName
        {
            get
            {
                return TAUseCasesDirectiveProcessorName;
            }
        }

        /// <summary>
        /// Determines if the specified directive is actually supported.
        /// </summary>
        /// <param name="directiveName">The name of the directive to be processed.</param>
        /// <returns>True if the directive is supported, otherwise False.</returns>
        public override bool IsDirectiveSupported(string directiveName)
        {
            // Matching is case-insensitive and culture-invariant, so "tausecases" is accepted as
            // well.
            return StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
        }

        /// <summary>
        /// This is the first initialization point for the directive processor. This method is
        /// called at the beginning of a T4 generation pass and is always called before any of the
        /// directive methods are called.
        /// </summary>
        /// <param name="languageProvider">The CodeDomProvider for the code generated from the T4
        /// file.</param>
        /// <param name="templateContents">The contents of the T4 file.</param>
        /// <param name="errors">
        /// A collection of CompilerErrors that you utilize to return all errors encoutered during
        /// the pass.
        /// </param>
        public override void StartProcessingRun(CodeDomProvider languageProvider, string templateContents, CompilerErrorCollection errors)
        {
            // The edition check comes before base.StartProcessingRun, so an unsupported edition
            // throws NotSupportedException and the run never starts.
            if (!VisualStudioChecks.IsProVersion())
            {
                throw new NotSupportedException("T4 Template Processing requires dorbevo modelling tools PRO EDITION on your PC.");
            }
            else
            {
                // The flag is per run. Clearing it here lets each run emit the convert method once
                // more.
                this.oneTimeCodeGenerated = false;

                base.StartProcessingRun(languageProvider, templateContents, errors);
            }
        }

        /// <summary>
        /// This method will be called when a requires argument is found for the given directive.
        /// Your directive processor should add processor specific requires arguments that your
        /// directive support to the requiresDictionary. The requiresDictionary will already
        /// contain RequiresProvides directive common requires arguments. Values that you add to
        /// this dictionary may NOT be visible to other directive processors.
        /// </summary>
        /// <param name="directiveName">The name of the directive to be processed.</param>
        /// <param name="requiresDictionary">
        /// A dictionary that can be populated with the names of valid requires arguments as the
        /// keys and their default value as the value.
        /// </param>
        protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
        {
            // Every override repeats this name check and does nothing for other directive names.
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // A null default marks FileName as mandatory for the requires/provides base.
                // Validation defaults to empty, and an empty value means no validation call is
                // generated.
                requiresDictionary[requiresFileParameter] = null;
                requiresDictionary[requiresValidationParameter] = "";
            }
        }

        /// <summary>
        /// This method will be called when a provides argument is found for the given directive.
        /// Your directive processor should add processor specific provides arguments that your
        /// directive support to the providesDictionary. The providesDictionary will already contain
        /// RequiresProvides directive common provides arguments. Values that you add to this
        /// dictionary may be visible to other directive processors. Do not add requires arguments
        /// to this dictionary.
        /// </summary>
        /// <param name="directiveName">The name of the directive to be processed.</param>
        /// <param name="providesDictionary">
        /// A dictionary that can be populated with the names of valid provides arguments as the
        /// keys and their default value as the value.
        /// </param>
        protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // The provides value names the generated members. With the default, the property
                // is UseCaseModel, the field usecasemodelValue and the transaction
                // usecasemodelTransaction; provides="UseCaseModel=Model" gives Model, modelValue
                // and modelTransaction.
                providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
            }
        }

        /// <summary>
        /// This method will be called when generating the transform code and after the requires
        /// arguments have been validated. If your directive supports multiple requires files you
        /// should generate one variable per required file.
        /// </summary>
        /// <param name="directiveName">The name of the directive to be processed.</param>
        /// <param name="codeBuffer">
        /// A string builder that you can populate with transform code fragments.
        /// </param>
        /// <param name="languageProvider">The CodeDomProvider for generating language specific source.</param>
        /// <param name="requiresArguments">
        /// A dictionary that contains all of the requires argument name and value pairs. This
        /// dictionary will include any processor specific arguments that you added in your
        /// implementation of InitializeRequiresDictionary as well as your RequiresProvides common
        /// argument name and value pairs.
        /// </param>
        /// <param name="providesArguments">
        /// A dictionary that contains all of the requires argument name and value pairs. This
        /// dictionary will include any processor specific arguments that you added in your
        /// implementation of InitializeProvidesDictionary as well as your RequiresProvides common
        /// argument name and value pairs.
        /// </param>
        protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
        {
            // Without a language provider no members are emitted and the run flag is left
            // unchanged.
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0
                && languageProvider != null)
            {
                CodeMemberField modelField = new CodeMemberField();
                // Lowercasing with the invariant culture keeps the name independent of the current
                // culture. The "Value" suffix keeps the field distinct from the property, which
                // uses the provides value unchanged.
                modelField.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
                modelField.Type = new CodeTypeReference(typeof(UseCaseModel));
                modelField.Attributes = MemberAttributes.Private;

                CodeMemberProperty modelProperty = new CodeMemberProperty();
                // The model property is private and get-only. It returns the field that the
                // post-initialization code fills.
                modelProperty.Name = providesArguments[providesModelParameter];
                modelProperty.Type = new CodeTypeReference(typeof(UseCaseModel));
                modelProperty.Attributes = MemberAttributes.Private;
                modelProperty.HasSet = false;
                modelProperty.HasGet = true;
                modelProperty.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(
                    new CodeThisReferenceExpression(), modelField.Name)));

                // A public get-only property that returns the resolved model path as a string
                // constant.
                CodeMemberProperty TAUseCasesModelFullPathProperty = new CodeMemberProperty();
                TAUseCasesModelFullPathProperty.Name = "TAUseCasesModelFullPath";
                TAUseCasesModelFullPathProperty.Type = new CodeTypeReference(typeof(string));
                TAUseCasesModelFullPathProperty.Attributes = MemberAttributes.Public;
                TAUseCasesModelFullPathProperty.HasSet = false;
                TAUseCasesModelFullPathProperty.HasGet = true;

                // The resolved path is pasted between quotes as a raw source snippet rather than a
                // primitive expression, so backslashes are doubled first. For example, C:\m\a.uc
                // is emitted as "C:\\m\\a.uc".
                TAUseCasesModelFullPathProperty.GetStatements.Add(
                    new CodeMethodReturnStatement(
                        new CodeSnippetExpression("\"" + this.Host.ResolvePath(requiresArguments[requiresFileParameter]).Replace("\\", "\\\\") + "\"")));

                CodeMemberMethod convertMethod = null;
                // Emitted only once per run, and only when the host's template file exists on
                // disk, because that path is baked into the method as a literal.
                if (!this.oneTimeCodeGenerated && File.Exists(this.Host.TemplateFile))
                {
                    convertMethod = new CodeMemberMethod();
                    convertMethod.Name = "ConvertUseCaseModelRelativePathToTemplateRelativePath";
                    convertMethod.ReturnType = new CodeTypeReference(typeof(string));
                    convertMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "path"));
                    convertMethod.Attributes = MemberAttributes.Public;

                    // Both paths are captured as literals at generation time.
                    // CodePrimitiveExpression escapes them for the target language.
                    CodeVariableDeclarationStatement modelPath =
                        new CodeVariableDeclarationStatement(
                            typeof(string),
                            "modelPath",
                            new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
                    convertMethod.Statements.Add(modelPath);

                    CodeVariableDeclarationStatement templatePath =
                        new CodeVariableDeclarationStatement(
                            typeof(string),
                            "templatePath",
                            new CodePrimitiveExpression(this.Host.TemplateFile));
                    convertMethod.Statements.Add(templatePath);

                    // The helper type is named by string only, so it is resolved when the
                    // generated template compiles, not when this assembly builds.
                    CodeMethodReturnStatement methodReturn =
                        new CodeMethodReturnStatement(
                            new CodeMethodInvokeExpression(
                                new CodeMethodReferenceExpression(
                                    new CodeTypeReferenceExpression("Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"),
                                    "ConvertModelRelativePathToTemplateRelativePath"),
                                new CodeVariableReferenceExpression("modelPath"),
                                new CodeVariableReferenceExpression("templatePath"),
                                new CodeVariableReferenceExpression("path")));
                    convertMethod.Statements.Add(methodReturn);
                }

                // VerbatimOrder keeps the members in the order they are written below, and the "C"
                // bracing style puts braces on their own lines.
                CodeGeneratorOptions generatorOptions = new CodeGeneratorOptions();
                generatorOptions.BlankLinesBetweenMembers = true;
                generatorOptions.IndentString = "    ";
                generatorOptions.VerbatimOrder = true;
                generatorOptions.BracingStyle = "C";

                // The writer wraps codeBuffer, so every generated member is appended straight to
                // the caller's buffer. Disposing the writer leaves the buffer intact.
                using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                {
                    // append the field that represents the variable for the TAUseCases file
                    languageProvider.GenerateCodeFromMember(modelField, writer, generatorOptions);

                    // append the property that gives callers access to the TAUseCases model. NOTE: the
                    // transform code must be generated before the transaction statements are
                    // generated or the namespace where the TAUseCases objects are located will not have
                    // been added to the Store properties ReferenceImports and therefore will not
                    // be code generated properly.
                    languageProvider.GenerateCodeFromMember(modelProperty, writer, generatorOptions);

                    // append the property that gives callers access to the TAUseCases model file name.
                    // NOTE: the transform code must be generated before the transaction
                    // statements are generated or the namespace where the TAUseCases objects are
                    // located will not have been added to the Store properties
                    // ReferenceImports and therefore will not be code generated properly.
                    languageProvider.GenerateCodeFromMember(TAUseCasesModelFullPathProperty, writer, generatorOptions);

                    if (convertMethod != null)
                    {
                        languageProvider.GenerateCodeFromMember(convertMethod, writer, generatorOptions);
                    }
                }

                // Set even when the template file was missing and no convert method was emitted,
                // so later directives in this run do not try again.
                this.oneTimeCodeGenerated = true;
            }
        }

        /// <summary>
        /// This method will be called when generating code at the top of the transform method below
        /// the calls to Initialize, Validate, Errors, etc. This method is generally used to
        /// generate loading code for files.
        /// </summary>
        /// <remarks>
        /// This method will get called per call to TransformText and should therefore not modify
        /// things that should be shared such as imports.
        /// </remarks>
        /// <param name="directiveName">The name of the directive to be processed.</param>
        /// <param name="codeBuffer">
        /// A string builder that you can populate with transform code fragments.
        /// </param>
        /// <param name="languageProvider">The CodeDomProvider for generating language specific source.</param>
        /// <param name="requiresArguments">
        /// A dictionary that contains all of the requires argument name and value pairs. This
        /// dictionary will include any processor specific arguments that you added in your
        /// implementation of InitializeRequiresDictionary as well as your RequiresProvides common
        /// argument name and value pairs.
        /// </param>
        /// <param name="providesArguments">
        /// A dictionary that contains all of the requires argument name and value pairs. This
        /// dictionary will include any processor specific arguments that you added in your
        /// implementation of InitializeProvidesDictionary as well as your RequiresProvides common
        /// argument name and value pairs.
        /// </param>
        protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0
                && languageProvider != null)
            {
                // These are registered through AddDomainModel in the generated pre-initialization
                // code. The core design surface model supplies the diagram and shape classes that
                // a loaded diagram needs. Both types are named by string, so their assemblies must
                // be among the references added for the run.
                string[] domainModels =
                {
                    "Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel",
                    "dorbevo.Modelling.UseCases.UseCasesDomainModel"
                };

                CodeGeneratorOptions generatorOptions = new CodeGeneratorOptions();
                generatorOptions.BlankLinesBetweenMembers = true;
                generatorOptions.IndentString = "    ";
                generatorOptions.VerbatimOrder = true;
                generatorOptions.BracingStyle = "C";

                using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                {
                    foreach (string domainModel in domainModels)
                    {
                        CodeExpressionStatement codeStatement = new CodeExpressionStatement(
                            new CodeMethodInvokeExpression(
                                new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "AddDomainModel"),
                                new CodeTypeOfExpression(domainModel)));

                        languageProvider.GenerateCodeFromStatement(
                            codeStatement,
                            writer,
                            generatorOptions);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether this instance [can load diagram data].
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance [can load diagram data]; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool LoadDiagramData
        {
            // A derived processor can override this to return false and load the model alone. In
            // that case no diagram rules are enabled and no .diagram file is read.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This method will be called when generating code after the initialization code for the
        /// template has run. This method is generally used to generate actual transform code after
        /// the code to load files has run.
        /// </summary>
        /// <remarks>
        /// This method will get called per call to TransformText and should therefore not modify
        /// things that should be shared such as imports.
        /// </remarks>
        /// <param name="directiveName">The name of the directive to be processed.</param>
        /// <param name="codeBuffer">
        /// A string builder that you can populate with transform code fragments.
        /// </param>
        /// <param name="languageProvider">The CodeDomProvider for generating language specific source.</param>
        /// <param name="requiresArguments">
        /// A dictionary that contains all of the requires argument name and value pairs. This
        /// dictionary will include any processor specific arguments that you added in your
        /// implementation of InitializeRequiresDictionary as well as your RequiresProvides common
        /// argument name and value pairs.
        /// </param>
        /// <param name="providesArguments">
        /// A dictionary that contains all of the requires argument name and value pairs. This
        /// dictionary will include any processor specific arguments that you added in your
        /// implementation of InitializeProvidesDictionary as well as your RequiresProvides common
        /// argument name and value pairs.
        /// </param>
        protected override void GeneratePostInitializationCode(
            string directiveName,
            StringBuilder codeBuffer,
            CodeDomProvider languageProvider,
            IDictionary<string, string> requiresArguments,
            IDictionary<string, string> providesArguments)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                string fileName = requiresArguments[requiresFileParameter];

                // The output encoding follows the model file's encoding. When the file name is
                // empty or the file does not exist, SetOutputEncoding is not called.
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    // Set the output encoding to be that of the TAUseCases file
                    this.Host.SetOutputEncoding(EncodingHelper.GetEncoding(fileName), false);
                }

                if (languageProvider != null)
                {
                    CodeMethodInvokeExpression loadModelInvoke;
                    // Each provides name gets its own transaction variable, so two TAUseCases
                    // directives with different provides values do not declare the same local
                    // twice.
                    string transactionName = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";

                    // Transaction variable declared before the try block
                    CodeVariableDeclarationStatement transactionDeclaration = new CodeVariableDeclarationStatement(
                        new CodeTypeReference(typeof(Transaction)),
                        transactionName,
                        new CodePrimitiveExpression(null));

                    // Dispose the transaction in the finally block if it was started
                    CodeStatement disposeTransaction = new CodeConditionStatement(
                        new CodeBinaryOperatorExpression(
                            new CodeVariableReferenceExpression(transactionName),
                            CodeBinaryOperatorType.IdentityInequality,
                            new CodePrimitiveExpression(null)),
                        new CodeExpressionStatement(
                            new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionName), "Dispose")));

                    List<CodeStatement> tryStatements = new List<CodeStatement>();

                    CodeVariableDeclarationStatement serializationResultDeclaration = new CodeVariableDeclarationStatement(
                        new CodeTypeReference(typeof(SerializationResult)),
                        "serializationResult",
                        new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationResult))));

                    CodeMethodInvokeExpression enableDiagramRulesInvoke = null;
                    CodeVariableDeclarationStatement diagramFileNameDeclaration = null;
                    CodeAssignStatement diagramFileNameAssignment = null;

                    if (this.LoadDiagramData)
                    {
                        enableDiagramRulesInvoke = new CodeMethodInvokeExpression(
                            new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("UseCasesDomainModel"), "EnableDiagramRules"),
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"));

                        diagramFileNameDeclaration = new CodeVariableDeclarationStatement(
                            new CodeTypeReference("System.String"),
                            "TAUseCasesdiagramFileName");

                        // The diagram file is the model path with ".diagram" appended, e.g.
                        // Model.uc gives Model.uc.diagram.
                        diagramFileNameAssignment = new CodeAssignStatement(
                            new CodeVariableReferenceExpression("TAUseCasesdiagramFileName"),
                            new CodeBinaryOperatorExpression(
                                new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
                                CodeBinaryOperatorType.Add,
                                new CodePrimitiveExpression(".diagram")));

                        loadModelInvoke = new CodeMethodInvokeExpression(
                            new CodeMethodReferenceExpression(
                                new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(UseCasesSerializationHelper)), "Instance"),
                                "LoadModelAndDiagram"),
                            new CodeVariableReferenceExpression("serializationResult"),
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
                            new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
                            new CodeVariableReferenceExpression("TAUseCasesdiagramFileName"),
                            new CodePrimitiveExpression(null),
                            new CodePrimitiveExpression(null));
                    }
                    else
                    {
                        loadModelInvoke = new CodeMethodInvokeExpression(
                            new CodeMethodReferenceExpression(
                                new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(UseCasesSerializationHelper)), "Instance"),
                                "LoadModel"),
                            new CodeVariableReferenceExpression("serializationResult"),
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
                            new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
                            new CodePrimitiveExpression(null),
                            new CodePrimitiveExpression(null));
                    }

                    CodeAssignStatement modelAssignment = new CodeAssignStatement(
                        new CodeFieldReferenceExpression(
                            new CodeThisReferenceExpression(),
                            providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value"),
                        loadModelInvoke);

                    tryStatements.Add(serializationResultDeclaration);
                    // The transaction is named "Load" and flagged as a serializing transaction. It
                    // begins after serializationResult is declared, and the load result is
                    // assigned inside it.
                    tryStatements.Add(new CodeAssignStatement(
                        new CodeVariableReferenceExpression(transactionName),
                        new CodeMethodInvokeExpression(
                            new CodePropertyReferenceExpression(
                                new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
                                "TransactionManager"),
                            "BeginTransaction",
                            new CodePrimitiveExpression("Load"),
                            new CodePrimitiveExpression(true))));
                    tryStatements.Add(modelAssignment);

                    // Throw if the model could not be loaded
                    CodeConditionStatement failedCheck = new CodeConditionStatement(
                        new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("serializationResult"), "Failed"),
                        new CodeThrowExceptionStatement(
                            new CodeObjectCreateExpression(
                                new CodeTypeReference(typeof(SerializationException)),
                                new CodeVariableReferenceExpression("serializationResult"))));
                    // A failed load throws SerializationException before Commit is reached. The
                    // finally block then disposes an uncommitted transaction, so the load is
                    // rolled back.
                    tryStatements.Add(failedCheck);
                    tryStatements.Add(new CodeExpressionStatement(
                        new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transactionName), "Commit")));

                    // There are no catch clauses, so load exceptions leave the generated transform
                    // method after the transaction is disposed.
                    CodeTryCatchFinallyStatement tryFinally = new CodeTryCatchFinallyStatement(
                        tryStatements.ToArray(),
                        new CodeCatchClause[0],
                        new CodeStatement[] { disposeTransaction });

                    // The Validation text is passed unchanged to ValidateStore together with the
                    // template's Errors. It is emitted after the try/finally, so it runs only
                    // after a committed load.
                    string validationCategories = requiresArguments[requiresValidationParameter];
                    CodeMethodInvokeExpression validationInvoke = null;
                    if (!string.IsNullOrEmpty(validationCategories))
                    {
                        validationInvoke = new CodeMethodInvokeExpression(
                            new CodeThisReferenceExpression(),
                            "ValidateStore",
                            new CodePrimitiveExpression(validationCategories),
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Errors"));
                    }

                    CodeGeneratorOptions generatorOptions = new CodeGeneratorOptions();
                    generatorOptions.BlankLinesBetweenMembers = true;
                    generatorOptions.IndentString = "    ";
                    generatorOptions.VerbatimOrder = true;
                    generatorOptions.BracingStyle = "C";

                    using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
                    {
                        // Emission order matters. Diagram rules are enabled and the diagram file
                        // name is set before the transaction begins; the guarded load comes next,
                        // and validation comes last.
                        if (enableDiagramRulesInvoke != null)
                        {
                            languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(enableDiagramRulesInvoke), writer, generatorOptions);
                        }

                        if (diagramFileNameDeclaration != null)
                        {
                            languageProvider.GenerateCodeFromStatement(diagramFileNameDeclaration, writer, generatorOptions);
                            languageProvider.GenerateCodeFromStatement(diagramFileNameAssignment, writer, generatorOptions);
                        }

                        languageProvider.GenerateCodeFromStatement(transactionDeclaration, writer, generatorOptions);
                        languageProvider.GenerateCodeFromStatement(tryFinally, writer, generatorOptions);

                        if (validationInvoke != null)
                        {
                            languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(validationInvoke), writer, generatorOptions);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method will be called when all of the requires and provides arguments have been
        /// validated. This method allows you to do post process and use the values in the dictionaries.
        /// </summary>
        /// <remarks>
        /// This method will get called per call to TransformText and should therefore not modify
        /// things that should be shared such as imports.
        /// </remarks>
        /// <param name="directiveName">The name of the directive to be processed.</param>
        /// <param name="requiresArguments">
        /// A dictionary that contains all of the requires argument name and value pairs. This
        /// dictionary will include any processor specific arguments that you added in your
        /// implementation of InitializeRequiresDictionary as well as your RequiresProvides common
        /// argument name and value pairs.
        /// </param>
        /// <param name="providesArguments">
        /// A dictionary that contains all of the requires argument name and value pairs. This
        /// dictionary will include any processor specific arguments that you added in your
        /// implementation of InitializeProvidesDictionary as well as your RequiresProvides common
        /// argument name and value pairs.
        /// </param>
        protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
        {
            // The host resolves the path against the template, not against the process working
            // directory.
            if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
            {
                // update our required file to have a full path
                requiresArguments[requiresFileParameter] = this.Host.ResolvePath(requiresArguments[requiresFileParameter]);
            }
        }

        #endregion Protected Overrides

        #region Public Overrides

        /// <summary>
        /// Gets additional namespace imports that will be used when compiling the T4 template.
        /// </summary>
        /// <returns>
        /// An array of additional namespaces that the generated transformation file will use.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1716:IdentifiersShouldNotMatchKeywords",
            MessageId = "Import",
            Justification = "We're overriding a framework method; can't change its name.")]
        public override string[] GetImportsForProcessingRun()
        {
            List<string> imports = new List<string>(base.GetImportsForProcessingRun());
            imports.Add("Microsoft.VisualStudio.Modeling");
            imports.Add("System.CodeDom.Compiler");
            // Lets the generated code name UseCasesDomainModel unqualified, as the
            // EnableDiagramRules call does.
            imports.Add("dorbevo.Modelling.UseCases");
            return imports.ToArray();
        }

        /// <summary>
        /// Gets additional assemblies that will be loaded when compiling the T4 template.
        /// </summary>
        /// <returns>An array of references that the generated transformation file will use.</returns>
        public override string[] GetReferencesForProcessingRun()
        {
            List<string> references = new List<string>(base.GetReferencesForProcessingRun());
            // GetType() returns the runtime type, so a processor derived in another assembly
            // references that assembly instead of this one. The Diagram and Store assemblies back
            // the design surface model, Store, Transaction and SerializationResult.
            references.Add(this.GetType().Assembly.Location);
            references.Add(typeof(Diagram).Assembly.Location);
            references.Add(typeof(Store).Assembly.Location);
            return references.ToArray();
        }

        #endregion Public Overrides

        #endregion Methods
    }
}
