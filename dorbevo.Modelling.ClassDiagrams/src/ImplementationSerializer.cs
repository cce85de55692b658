using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Serializer ImplementationSerializer for DomainRelationship Implementation.
	/// </summary>
	public class ImplementationSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// The mapping between XML tags and derived classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// The mapping between moniker tags and derived classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ImplementationSerializer()
			:base()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Specify the XML Element tag name for the root element node. This is
		/// always called "Implementation".
		/// </summary>
		/// <value>Constant of "Implementation"</value>
		public override string XmlTagName
		{
			// The tag name is fixed, and the derived-class lookup relies on it differing from
			// every derived tag.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Implementation";
			}
		}

		/// <summary>
		/// Name of the Moniker element 
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty moniker tag keeps this class out of the moniker lookup table.
				return String.Empty;
			}
		}

		/// <summary>
		/// Name of the Moniker attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}


		#endregion

		#region Read
		#region Parse
		/// <summary>
		/// Reads the relationship from Xml.
		///
		/// This function has the following three phases.
		///	PHASE 1. RESTORE PROPERTIES FROM ATTRIBUTES
		///	PHASE 2. RESTORE CONTENTS FROM ELEMENTS
		///	PHASE 3. RESTORE ROLE PLAYERS
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The destination of the populated data.</param>
		/// <param name="reader">Read state of the xml file.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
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

			// PHASE 1.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Children are read only if reading the attributes did not fail. A failed read still
			// falls through to the final skip.
			if (!serializationContext.Result.Failed)
			{
				// PHASE 2.
				if (!reader.IsEmptyElement)
				{
					// The target role player must be the first child, so the reader is moved onto
					// it before anything else is read.
					SerializationUtilities.SkipToFirstChild(reader);

					// PHASE 3.
					// First child should be target role player.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// ReadElements reads nothing in this class. Each leftover child element is
					// therefore reported and skipped, which keeps the loop moving forward until
					// the end of the parent.
					while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
					{
						ReadElements(serializationContext, element, reader);
						// If we stepped down to child but no one read it, report an error.
						if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// The skip is required, otherwise the reader would stay on the same
							// element and the loop would never end.
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element has no child to name the Implementor, so the link is
					// reported as dangling.
					ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Implementation");
				}
			}

			// This runs in every path, whether the read failed or succeeded, so the reader always
			// ends past this relationship's element.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the target role player from Xml.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The target role player.</param>
		/// <param name="reader">Read state of the xml file.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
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
			Moniker moniker = null;
			DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(ModelType.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				// The moniker is resolved relative to the implemented element, which is the other
				// end of the link, and is stored as the Implementor role player. Only the first
				// child element that yields a moniker is used. Children before it are reported and
				// skipped.
				moniker = domainClassSerializer.TryCreateMonikerInstance(serializationContext, reader, (element as Implementation).Implement, Implementation.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// Only the moniker is recorded here, and the actual role player is bound when
					// monikers are resolved later. Until then the link keeps the placeholder from
					// CreateInstance.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Implementation.ImplementorDomainRoleId, moniker);
					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			if (null == moniker)
			{
				// Reached when every child was rejected or there were none, so the link has no
				// Implementor.
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Implementation");
			}
		}

		/// <summary>
		/// Read the relationship properties (implemented as attributes) from Xml.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The target role player.</param>
		/// <param name="reader">Read state of the xml file.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// No attributes
		}

		/// <summary>
		/// Read an element for the relationship object. This will be called repeatedly
		/// until reader.NodeType is no longer XmlNodeType.Element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The target role player.</param>
		/// <param name="reader">Read state of the xml file.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// No child elements
		}
		#endregion

		#region Create instance
		/// <summary>
		/// Create an instance of the element for the passed in id.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="partition">The partition of the ModelElement to be created.</param>
		/// <param name="reader">Read state of the xml file.</param>
		/// <returns>A ModelElement of type Implementation</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (null == serializationContext) { throw new ArgumentNullException("serializationContext"); }
			if (null == reader) { throw new ArgumentNullException("reader"); }
			if (null == partition) { throw new ArgumentNullException("partition"); }

			// Passing false allows the exact "Implementation" tag as well as tags of derived
			// classes.
			return InternalTryCreateInstance(serializationContext, reader, partition, false /*derivedTypesOnly*/);
		}

		/// <summary>
		/// Get derived type instances
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="partition">The partition of the ModelElement to be created.</param>
		/// <param name="reader">Read state of the xml file.</param>
		/// <returns>the element being created</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (null == serializationContext) { throw new ArgumentNullException("serializationContext"); }
			if (null == reader) { throw new ArgumentNullException("reader"); }
			if (null == partition) { throw new ArgumentNullException("partition"); }

			// Passing true matches only derived-class tags, so a plain "Implementation" tag
			// returns null here.
			return (InternalTryCreateInstance(serializationContext, reader, partition, true /*derivedTypesOnly*/) as ElementLink);
		}

		/// <summary>
		/// Create an instance of the element for the passed in id.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="partition">The partition of the ModelElement to be created.</param>
		/// <param name="reader">Read state of the xml file.</param>
		/// <returns></returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				string localName = reader.LocalName;
				// Tag names are compared with the current culture, the same comparer used by the
				// lookup tables.
				if (!derivedTypesOnly && String.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// common case of the specified type
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// not the exact type. Try all of the derived class serializers.
					if (null == derivedClasses)
					{
						// nothing has been cached, do so now
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass;
					// An unknown tag leaves the element null, and the caller decides how to report
					// it.
					if (derivedClasses.TryGetValue(localName, out derivedClass) && null != derivedClass)
					{
						// found a matching class
						ImplementationSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ImplementationSerializer;
						// The derived serializer creates the instance, so the concrete derived
						// link type is constructed rather than Implementation.
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Do the actual instance creation.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="partition">The partition of the ModelElement to be created.</param>
		/// <param name="reader">Read state of the xml file.</param>
		/// <returns></returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders because the role players are not known when the
			// element tag is read. Read fills in the Implementor through a moniker.
			return new Implementation(
				partition
				, RoleAssignment.CreatePlaceholderRoleAssignment(Implementation.ImplementDomainRoleId)
				, RoleAssignment.CreatePlaceholderRoleAssignment(Implementation.ImplementorDomainRoleId));
		}

		/// <summary>
		/// Cache tag->class mapping for derived classes.
		/// </summary>
		/// <param name="serializationContext">Needed to get derived class serializers from the directory</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Add throws if two concrete descendants share a tag name, so tag names must be unique
			// within this hierarchy.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(Implementation.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = rootClass.AllDescendants;
			if (null != allDescendants)
			{
				// Only concrete descendants are cached
				foreach (var descendant in allDescendants)
				{
					Type implementationClass = descendant.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (null != descendantSerializer)
						{
							string name = descendantSerializer.XmlTagName;
							// Descendants whose serializer has no tag name are not reachable by
							// tag.
							if (!String.IsNullOrEmpty(name))
							{
								derivedClasses.Add(name, descendant);
							}
						}
					}
				}
			}
		}
		#endregion
		#region Read Moniker
		/// <summary>
		/// Create a Moniker. This function supports polymorphic relative extensions, so reader may point
		/// to an xml element that is not quite the same as element name specified in this serializer.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="sourceRolePlayer">The source of the extensions.</param>
		/// <param name="reader">Read state of the xml file.</param>
		/// <param name="relDomainClassId">The Id of the DomainClass that owns the Property</param>
		/// <param name="partition">Partition that the moniker will live in if we create it.</param>
		/// <returns>A populated Moniker or null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (null == serializationContext) { throw new ArgumentNullException("serializationContext"); }
			if (null == reader) { throw new ArgumentNullException("reader"); }
			if (null == sourceRolePlayer) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (null == partition) { throw new ArgumentNullException("partition"); }

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// common case of the specified type
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// not the exact type. Try all of the derived class serializers.

					if (null == derivedClassMonikers)
					{
						// nothing has been cached, do so now
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass;
					// When no derived moniker tag matches, null is returned and Read treats the
					// child as unexpected.
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && null != derivedClass)
					{
						// found a matching class
						ImplementationSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ImplementationSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a Moniker. Not supported for this relationship.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="sourceRolePlayer">The source of the extensions.</param>
		/// <param name="reader">Read state of the xml file.</param>
		/// <param name="relDomainClassId">The Id of the DomainClass that owns the Property</param>
		/// <param name="partition">Partition that the moniker will live in if we create it.</param>
		/// <returns></returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Any call that reaches this throws, so a moniker for this relationship can only come
			// from a derived serializer.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Cache tag->class mapping for derived class monikers.
		/// </summary>
		/// <param name="serializationContext">Needed to get derived class serializers from the directory.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the instance table, this one also includes abstract descendants. Duplicate
			// moniker tag names make Add throw.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(Implementation.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = rootClass.AllDescendants;
			if (null != allDescendants)
			{
				foreach (var descendant in allDescendants)
				{
					DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (null != descendantSerializer)
					{
						string name = descendantSerializer.MonikerTagName;
						// Serializers with an empty moniker tag name, including this one, never
						// enter the table.
						if (!String.IsNullOrEmpty(name))
						{
							derivedClassMonikers.Add(name, descendant);
						}
					}
				}
			}
		}
		#endregion
		#endregion

		#region Write
		#region Write Moniker
		/// <summary>
		/// Implementation links cannot be monikerized; this reports an error.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element"></param>
		/// <param name="writer">Writer for the file that the element is written to</param>
		/// <param name="sourceRolePlayer"></param>
		/// <param name="relSerializer"></param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// The error is reported through the context rather than thrown, and nothing is
			// written.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Implementation");
		}
		#endregion
		#region Write Root Element
		/// <summary>
		/// Top Level Write. Not supported for this relationship.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The Implementation element to serialize.</param>
		/// <param name="writer">Writer for the file that the element is written to</param>
		/// <param name="rootElementSettings">Allows the writing of a restricted xml file.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing this link on its own always throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write properties as Xml attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The Implementation element to serialize.</param>
		/// <param name="writer">Writer for the file that the element is written to</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// nothing to write
		}

		/// <summary>
		/// Write embedded elements (which this relationship doesn't have).
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The Implementation element to serialize.</param>
		/// <param name="writer">Writer for the file that the element is written to</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// nothing to write
		}
		#endregion

		#endregion

		#region Calculation of Cross-File References
		/// <summary>
		/// Calculate a qualified name via the serializer of the implemented element.
		/// </summary>
		/// <param name="directory">Directory of serializers.</param>
		/// <param name="element">ModelElement in question.</param>
		/// <returns>Calculated name</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory) { throw new ArgumentNullException("directory"); }
			if (null == element) { throw new ArgumentNullException("element"); }
			// An element that is not an Implementation, or whose implemented end is unset, yields
			// an empty name rather than an exception.
			ModelElement domainObject = (element as Implementation).Implement;
			if (domainObject != null)
			{
				DomainClassInfo domainClass = domainObject.GetDomainClass();
				DomainClassXmlSerializer serializer = directory.GetSerializer(domainClass.Id);
				// The name comes entirely from the implemented element's own serializer.
				return serializer.CalculateQualifiedName(directory, domainObject);
			}
			return string.Empty;
		}

		/// <summary>
		/// Get the moniker qualifier via the serializer of the implemented element.
		/// </summary>
		/// <param name="directory">Directory of serializers.</param>
		/// <param name="element">ModelElement in question.</param>
		/// <returns>Calculated string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory) { throw new ArgumentNullException("directory"); }
			if (null == element) { throw new ArgumentNullException("element"); }
			// Like CalculateQualifiedName, this uses the implemented element's serializer, and an
			// unset end gives an empty string.
			ModelElement domainObject = (element as Implementation).Implement;
			if (domainObject != null)
			{
				DomainClassInfo domainClass = domainObject.GetDomainClass();
				DomainClassXmlSerializer serializer = directory.GetSerializer(domainClass.Id);
				return serializer.GetMonikerQualifier(directory, domainObject);
			}
			return string.Empty;
		}

		/// <summary>
		/// Monikerize a cross-file reference.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="sourceElement">Source role player being contained or the external element</param>
		/// <param name="domainClassId">Host class reference Id</param>
		/// <param name="monikerString">Serialized moniker string.</param>
		/// <param name="store">Store the moniker lives in.</param>
		/// <returns>Moniker instance.</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (null == serializationContext) { throw new ArgumentNullException("serializationContext"); }
			if (null == sourceElement) { throw new ArgumentNullException("sourceElement"); }
			// An empty moniker string is rejected as well as null, both with
			// ArgumentNullException.
			if (String.IsNullOrEmpty(monikerString)) { throw new ArgumentNullException("monikerString"); }
			if (null == store) { throw new ArgumentNullException("store"); }

			MonikerKey key = null;

			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				// A fully qualified string is used as it stands, with no qualifier added.
				key = new MonikerKey(monikerString, Implementation.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string monikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// A relative moniker is made absolute by prefixing the source element's qualifier
				// and a "/". For example, qualifier "Pkg" and moniker "Cls" give "Pkg/Cls". This
				// is the inverse of the stripping in SerializeReference.
				key = new MonikerKey(String.Format(CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, monikerString), Implementation.DomainClassId, domainClassId, store);
			}

			return new Moniker(key, store);
		}

		/// <summary>
		/// Calculate monikerized path syntax used to reference an external element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="sourceElement">The source role player.</param>
		/// <param name="targetElement">The target role player (element to reference).</param>
		/// <returns>Serialized reference.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			if (null == serializationContext) { throw new ArgumentNullException("serializationContext"); }
			if (null == sourceElement) { throw new ArgumentNullException("sourceElement"); }
			if (null == targetElement) { throw new ArgumentNullException("targetElement"); }

			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string identifierPath = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			// An empty target qualifier leaves the full qualified name unchanged.
			string targetMonikerQualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// Remove a targetMonikerQualifier if we can safely do so
			if (!String.IsNullOrEmpty(targetMonikerQualifier))
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceMonikerQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The qualifier is dropped only when source and target share it, because a
				// relative reference is rebuilt from the source element's qualifier on read.
				if (String.Compare(targetMonikerQualifier, sourceMonikerQualifier, StringComparison.CurrentCulture) == 0)
				{
					// Skips the qualifier and the "/" that MonikerizeReference puts after it. For
					// example, qualifier "Pkg" (length 3) and path "Pkg/Cls" leave "Cls". The
					// shortened form is kept only if it does not itself look fully qualified, so a
					// reader can still resolve it against the source's qualifier.
					string maybeIdentifierPath = identifierPath.Substring(targetMonikerQualifier.Length + 1);
					if (!SimpleMonikerResolver.IsFullyQualified(maybeIdentifierPath))
					{
						identifierPath = maybeIdentifierPath;
					}
				}
			}
			return identifierPath;
		}
		#endregion

		#region Serializer Features

		/// <summary>
		/// No Id attribute is read or written for this link.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The link uses the short form, with no wrapper elements around its role players.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
		#endregion
	}
}
