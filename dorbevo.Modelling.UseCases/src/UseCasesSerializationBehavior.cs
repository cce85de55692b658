using System;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// The serialization behavior of the use case domain model: the serializers are listed by
	/// UseCasesSerializationBehaviorBase; this adds the single instance the helper registers.
	/// </summary>
	public sealed class UseCasesSerializationBehavior : UseCasesSerializationBehaviorBase
	{
		private static UseCasesSerializationBehavior instance;

		private UseCasesSerializationBehavior()
		{
		}

		/// <summary>
		/// The behavior, created on first access.
		/// </summary>
		public static UseCasesSerializationBehavior Instance
		{
			get
			{
				return instance ?? (instance = new UseCasesSerializationBehavior());
			}
		}
	}

	/// <summary>
	/// Resolves the monikers of the use case files: actors, use cases and comments by the qualified
	/// name their serializer gives them ("/Model/Element"), shapes and connectors by their Id.
	/// </summary>
	public class UseCasesSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private readonly DomainXmlSerializerDirectory directory;

		public UseCasesSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			this.directory = directory;
		}

		/// <summary>
		/// An element can be referenced when its serializer writes a moniker tag for it.
		/// </summary>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
			return serializer != null && !String.IsNullOrEmpty(serializer.MonikerTagName);
		}

		/// <summary>
		/// The qualified name is the one the element's serializer computes.
		/// </summary>
		protected override string CalculateQualifiedName(ModelElement element)
		{
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(element.GetDomainClass().Id);
			return serializer == null ? String.Empty : serializer.CalculateQualifiedName(this.directory, element);
		}
	}
}
