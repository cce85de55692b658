using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Serializer ClassExtend for domain relationship Extend.
	/// </summary>
	public partial class ExtendSerializer : DomainRelationshipXmlSerializer
	{
		#region Long form definitions

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Constructors


		/// <summary>
		/// Constructor.
		/// </summary>
		public ExtendSerializer()
			:
			base()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns ClassExtend XmlTagName.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "extend";
			}
		}

		/// <summary>
		/// Returns ClassExtend for-form Moniker TagName.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns ClassExtend for-form Moniker AttributeName.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion

		#region Read
		/// <summary>
		/// Read ClassExtend from xml
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Consistency check
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}

			// All the attributes are read.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Children are read only when the attributes loaded without failing. After a failure
			// the element is skipped whole.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// The reader will now be on the first child.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Each pass lets ReadElements consume what it knows. Anything it leaves is
					// reported as unexpected and skipped, so every pass advances the reader and
					// the loop cannot stall on one element.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						// Let derived serializers to read own sections first.
						this.ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element cannot hold the reference to the extended use case, so the
					// link is reported as dangling instead of being read.
					UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Extend");
				}
			}
			// This runs on every path, including after a failure, so the reader always moves past
			// this link's element and the caller can carry on with the next sibling.
			SerializationUtilities.Skip(reader);
		}

		
		/// <summary>
		/// Read target role player.
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Consistency check
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}

			// Child node is read observing order as defined by dsl schema.
			Moniker child = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(UseCase.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// The moniker is built from the Extending side of the link, which must already be
				// set. If this child element is not a recognised reference, null is returned and
				// the loop reports and skips it.
				child = serializer.TryCreateMonikerInstance(serializationContext, reader, ((Extend)element).Extending, Extend.DomainClassId, element.Partition);
				if (child != null)
				{
					// Correct forward link for target role player from element
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Extend.ExtendedDomainRoleId, child);
					SerializationUtilities.Skip(reader);
					// Only the first recognised reference is used. Any elements after it are left
					// for Read's loop, which offers them to ReadElements.
					break;
				}

				UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// This is reached when no child produced a moniker, either because all children were
			// unexpected or because a failure stopped the loop. The link is then reported as
			// dangling.
			if (child == null)
			{
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Extend");
			}
		}

		/// <summary>
		/// Read own property.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The element is assumed to be an Extend. Any other element would give a null instance
			// here.
			Extend instance = element as Extend;
			if (!serializationContext.Result.Failed)
			{
				string value = reader.GetAttribute("ExtensionPoint");
				if (value != null)
				{
					string val;
					// A value that cannot be converted is reported and ignored. The property then
					// keeps the value it had on creation, and reading goes on.
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(value), out val))
					{
						instance.ExtensionPoint = val;
					}
					else
					{
						UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "ExtensionPoint", typeof(string), value);
					}
				}
			}
		}

		/// <summary>
		/// Override to read own elements
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext,
			ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Creates domain element instance.
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext,
			XmlReader reader, Partition partition)
		{
			// Consistency check
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}
			if (null == partition)
			{
				throw new ArgumentNullException("partition");
			}

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Try to create ClassExtend derived instance.
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext,
			XmlReader reader, Partition partition)
		{
			// Consistency check
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}
			if (null == partition)
			{
				throw new ArgumentNullException("partition");
			}

			return
				InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Create element from xml reader, or null for non-matched.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext,
			XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;

				// try to create from derived xmltagname
				if (!derivedTypesOnly
					&& string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup table is built once, on first use, and kept for the life of this
					// serializer instance.
					if (null == derivedClasses)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Next, we will see whether we have a match.
					DomainClassInfo domainClassInfo = null;
					// A tag with no match leaves the result null. That null is how callers learn
					// the element is not an Extend.
					if (derivedClasses.TryGetValue(localName, out domainClassInfo) && null != domainClassInfo)
					{
						ExtendSerializer relationshipSerializer =
							serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ExtendSerializer;
						// The serializer for a derived class is assumed to derive from
						// ExtendSerializer. Any other type would leave a null here.
						element = relationshipSerializer.CreateInstance(serializationContext, reader,
							partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Create element from <see cref="ElementFactory"/>
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext,
			XmlReader reader, Partition partition)
		{
			return new Extend(partition,
				new RoleAssignment[]
					{
						RoleAssignment.CreatePlaceholderRoleAssignment(Extend.ExtendingDomainRoleId),
						RoleAssignment.CreatePlaceholderRoleAssignment(Extend.ExtendedDomainRoleId)
					});
		}

		/// <summary>
		/// Create lookup table
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext,
			DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo relationshipDomainClassInfo = domainDataDirectory.GetDomainClass(Extend.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedInfos = relationshipDomainClassInfo.AllDescendants;
			if (null != derivedInfos)
			{
				foreach (DomainClassInfo info in derivedInfos)
				{
					Type implementationClassType = info.ImplementationClass;
					// Non-abstract classes only.
					if (!implementationClassType.IsAbstract)
					{
						DomainClassXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(info.Id);
						if (null != relationshipSerializer)
						{
							string xmlTagName = relationshipSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Add throws if two derived classes share a tag name, so derived
								// tag names must be unique.
								derivedClasses.Add(xmlTagName, info);
							}
						}
					}
				}
			}
		}
		#endregion

		#region TryCreateMonikerInstance

		/// <summary>
		/// Try to create moniker instance.
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext,
			XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Consistency check
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new ArgumentNullException("reader");
			}
			if (null == sourceRolePlayer)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (null == partition)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// try to create from derived xmlmonikertagname
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (null == derivedClassMonikers)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo domainClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && null != domainClassInfo)
					{
						ExtendSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ExtendSerializer;
						result = relationshipSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Create Moniker, which is not supported for this relationship.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext,
			XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This relationship is always written in full form and never as a moniker, so there is
			// nothing to build here.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Create lookup table
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext,
			DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo relationshipDomainClassInfo = domainDataDirectory.GetDomainClass(Extend.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedInfos = relationshipDomainClassInfo.AllDescendants;
			if (null != derivedInfos)
			{
				foreach (DomainClassInfo info in derivedInfos)
				{
					DomainClassXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(info.Id);
					if (null != relationshipSerializer)
					{
						string xmlMonikerTagName = relationshipSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlMonikerTagName))
						{
							// As with derivedClasses, Add throws on a duplicate moniker tag name.
							derivedClassMonikers.Add(xmlMonikerTagName, info);
						}
					}
				}
			}
		}
		#endregion

		#region Write

		/// <summary>
		/// Write element as Moniker, which is not supported.
		/// </summary>
		/// <remarks>Lead to error whenever the link is serialized as Moniker.
		/// </remarks>
		public override void WriteMoniker(SerializationContext serializationContext,
			ModelElement element, XmlWriter writer,
			ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Relationship Extend does not support Moniker serialization.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext,
				"Extend");
		}

		/// <summary>
		/// Write Extend as XML.
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		public override void Write(
			SerializationContext serializationContext, ModelElement element,
			XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Consistency check
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}
			if (null == writer)
			{
				throw new ArgumentNullException("writer");
			}

			// Write out the element type, overriding the schema target namespace as needed.			
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The schema target namespace is used only when it is non-empty. Otherwise the
				// element is written with no explicit namespace.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			
			// Write out the version if one is given.
			if (null != rootElementSettings && rootElementSettings.Version != null)
			{
				// ToString(4) writes all four version parts, e.g. 1.0.0.0.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// Write out all the attributes.
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// The link is expected to have Extended set. A null target would fail on the next line
			// before anything else is written.
			Extend link = element as Extend;
			ModelElement anchoredTo = link.Extended;
			DomainClassXmlSerializer refSerializer = serializationContext.Directory.GetSerializer(anchoredTo.GetDomainClass().Id);

			// Write the reference to the target role player.
			refSerializer.WriteMoniker(serializationContext, anchoredTo, writer, link.Extending, this);

			// Write out all child elements of this element. 
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			// End the element.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write properties as attributes.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Extend link = element as Extend;

			// ExtensionPoint
			if (!serializationContext.Result.Failed)
			{
				string extensionPoint = link.ExtensionPoint;
				// Write if the caller has requested to write the property value even if its a default value.
				if (!serializationContext.Result.Failed && null != extensionPoint)
				{
					// By default an empty extension point is left out, so writing skips it and
					// reading leaves the property unset. Null is never written.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || StringComparer.Ordinal.Compare(extensionPoint, string.Empty) != 0)
					{
						writer.WriteAttributeString("ExtensionPoint", extensionPoint);
					}
				}
			}
		}

		/// <summary>
		/// Override to write elements
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		#endregion

		#region XmlNaming
		/// <summary>
		/// Generate fully qualified name.
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
			{
				throw new ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}

			// The link's name is taken to be that of its Extending use case. An unset source gives
			// an empty string.
			Extend link = element as Extend;
			ModelElement source = link.Extending;

			// Get serializer for source role
			if (null != source)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(source.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, source);
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the qualifier of the source role player for the Moniker name.
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
			{
				throw new ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}

			// The qualifier is likewise taken from the Extending use case, and is empty when the
			// source is unset.
			Extend link = element as Extend;
			ModelElement source = link.Extending;

			// Get serializer for source role
			if (null != source)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(source.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, source);
			}
			return string.Empty;
		}

		/// <summary>
		/// Convert the string format moniker to Moniker format.
		/// </summary>
		/// <exception cref="ArgumentNullException">if serializationContext or sourceElement is null.</exception>
		/// <exception cref="ArgumentNullException">if monikerString is null or empty.</exception>
		/// <exception cref="ArgumentNullException">if store is null.</exception>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			// Consistency check
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == sourceElement)
			{
				throw new ArgumentNullException("sourceElement");
			}
			// An empty moniker string is rejected here as well as null, so no key is ever built
			// from an empty reference.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if (null == store)
			{
				throw new ArgumentNullException("store");
			}

			MonikerKey monikerKey = null;
			// A fully qualified string is used as is. Any other string is taken as relative to the
			// source element's own qualifier.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new MonikerKey(monikerString, Extend.DomainClassId, domainClassId, store);
			}
			else
			{
				// Use current source element qualified name
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// A relative reference is resolved against the source element's qualifier, e.g.
				// qualifier "Pkg" and moniker "Login" give "Pkg/Login". This mirrors the prefix
				// stripping in SerializeReference, so a written reference loads back to the same
				// key.
				monikerKey = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), Extend.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKey, store);
		}

		/// <summary>
		/// Xmlize reference.
		/// </summary>
		/// <exception cref="ArgumentNullException">if any param is null.</exception>
		public override string SerializeReference(SerializationContext serializationContext,
			ModelElement sourceElement, ModelElement targetElement)
		{
			// Consistency check
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == sourceElement)
			{
				throw new ArgumentNullException("sourceElement");
			}
			if (null == targetElement)
			{
				throw new ArgumentNullException("targetElement");
			}

			// Get full Moniker format from target element
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string monikerName = serializer.CalculateQualifiedName(serializationContext.Directory, targetElement);

			// Strip prefix if same as monikerQualifier of source element
			string monikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			if (!string.IsNullOrEmpty(monikerQualifier))
			{
				DomainClassXmlSerializer monikerQualifierSerializer =
					serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceQualifier = monikerQualifierSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (StringComparer.CurrentCulture.Compare(monikerQualifier, sourceQualifier) == 0)
				{
					// The qualifier matched the source's, so the qualified name is assumed to
					// start with "qualifier/"; the +1 drops that slash. For example, "Pkg/Login"
					// with qualifier "Pkg" gives "Login". The short form is used only if it no
					// longer reads as fully qualified.
					string compactMonikerName = monikerName.Substring(monikerQualifier.Length + 1);
					// if still forms a fully qualified name
					// do not perform this optimization.
					if (!SimpleMonikerResolver.IsFullyQualified(compactMonikerName))
					{
						monikerName = compactMonikerName;
					}
				}
			}
			return monikerName;
		}
		#endregion
		#region Xml Format Switches

		/// <summary>
		/// Returns false (the default) because links don't have Id
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Links are not given an Id, so nothing can refer to an Extend link by its own Id.
				return false;
			}
		}

		/// <summary>
		/// Returns true because we always use full forms to serialize elements.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Full form means Write always emits the whole element with its properties and
				// reference. This goes with the refusal to write a moniker for this link.
				return true;
			}
		}
		#endregion
	}
}
