namespace dorbevo.Modelling.Components {
	#region Using directives

using System;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	#endregion

	/// <summary>
	/// ComponentPort serializer
	/// </summary>
	public class ComponentPortSerializer : CommentableSerializer {
		/// <summary>Instantiates a new ComponentPortSerializer.</summary>
		public ComponentPortSerializer()
		{
		}

		#region XmlSerializer overrides
		/// <summary>Called by the framework to get the XmlTagName value.</summary>
		/// <returns>XmlTagName</returns>
		public override string XmlTagName {
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#region IMonikerSerializer implementation
		/// <summary>Called by the framework to get the MonikerTagName value.</summary>
		/// <returns>MonikerTagName</returns>
		public override string MonikerTagName {
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		/// <summary>Retrieves the name of the moniker attribute.</summary>
		/// <returns>The name of the attribute that identifies the moniker. For example, Name. This string does not contain any special characters.</returns>
		public override string MonikerAttributeName {
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		/// <summary>Read in supplied ComponentPort element</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ComponentPort instance to be serialized.</param>
		/// <param name="reader">XmlReader to read serialized input from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			// Ports are only read through the base element reading path, never by this direct
			// entry point.
			throw new System.NotSupportedException();
		}
		/// <summary>Reads attributes and elements from XML.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <param name="reader">XmlReader to read serialized element content from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			base.ReadElements(serializationContext, element, reader);
			ComponentPort obj = element as ComponentPort;
			// Child elements are read only while no error has been recorded and the reader sits on
			// an element start.
			if (!serializationContext.Result.Failed
				&& !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				ComponentPortSerializer.ReadChildElements(serializationContext, obj, reader);
		}
		private static void ReadChildElements(SerializationContext serializationContext, ComponentPort element, System.Xml.XmlReader reader) {
			// Handle the "targets" child element.
			if (!serializationContext.Result.Failed
				&& !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element && StringComparer.CurrentCulture.Compare(reader.LocalName, "targets") == 0) {
				// An empty "targets" element has no children and no end tag, so it is skipped as a
				// single node.
				if (reader.IsEmptyElement) {
					// Nothing there, so nothing to do.
					SerializationUtilities.Skip(reader);
				}
				else {
					SerializationUtilities.SkipToFirstChild(reader);
					// Read in the embedded relationship instances.
					ReadConnectionInstances(serializationContext, element, reader);
					// This consumes the end tag of "targets" after the loop has stopped on it.
					SerializationUtilities.Skip(reader);
				}
			}
		}
		private static void ReadConnectionInstances(SerializationContext serializationContext, ComponentPort element, System.Xml.XmlReader reader) {
			// This loop stops at the first non-element node, which is the end tag of "targets", or
			// at the first failure. Each branch must advance the reader past exactly one element.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				// Each nested element is first offered to the connection serializer, which picks a
				// concrete connection class by tag name. A null result means the tag named no
				// known connection class.
				DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Connection.DomainClassId);
				Connection relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Connection;
				
				if (relInstance != null) {
					//Playing RolePlayer(element) for Role(Source)
					DomainRoleInfo.SetRolePlayer(relInstance, Connection.SourceDomainRoleId, element);

					// Make sure we know how to deserialize the target.
					DomainClassXmlSerializer roleInstanceSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);

					// The serializer of the created instance's own class is used, so that a
					// derived connection reads its own attributes and elements.
					roleInstanceSerializer.Read(serializationContext, relInstance, reader);
				}
				else {
					// Moniker instance?
					DomainClassXmlSerializer portSerializer = serializationContext.Directory.GetSerializer(ComponentPort.DomainClassId);
					// The port serializer is asked for a moniker here, so the nested element is
					// read as a reference to another port rather than as a full connection.
					Moniker targetMoniker = portSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Connection.DomainClassId, element.Partition);
					if (targetMoniker != null) {
						// A short reference form is reported because connections are expected in
						// full form, but the link is still created below so the target is not
						// lost.
						ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Connection));

						//Not reading it as we are not supporting monikers for relationship so just creating it.
						Partition partition = element.Partition;
						// The source is this port and the target is the unresolved moniker. The
						// target is resolved later, once all elements have been loaded.
						RoleAssignment[] roleAssignments = {new RoleAssignment(Connection.SourceDomainRoleId, element), new RoleAssignment(Connection.TargetDomainRoleId, targetMoniker)};
						Connection instance = new Connection(partition, roleAssignments);
						// The element is skipped rather than read, because the moniker has already
						// taken everything it needs from the attributes.
						SerializationUtilities.Skip(reader);
					}
					else {
						// Skip this alien element.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>Tries the create instance.</summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="partition">The partition.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition){
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			ModelElement element = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				string elementNodeName = reader.LocalName;

				// The table is built lazily, on first use, and then kept for the lifetime of this
				// serializer.
				if (derivedClasses == null) {
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo targetClass = null;

				// An unknown tag, or a tag that only an abstract class would have, leaves the
				// element null. The caller then treats the node as not belonging to this
				// hierarchy.
				if (derivedClasses.TryGetValue(elementNodeName, out targetClass) && targetClass != null) {
					// Create the real instance.
					ComponentPortSerializer serializer = serializationContext.Directory.GetSerializer(targetClass.Id) as ComponentPortSerializer;
					
					// Creation is delegated to the serializer of the concrete subclass, because
					// CreateInstance on this serializer always throws.
					element = serializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return element;
		}
		/// <summary>Creates an empty instance of the ComponentPort ModelElement.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized element content from.</param>
		/// <param name="partition">Partition instance.</param>
		/// <returns>
		/// Element that represents an empty instance of the ComponentPort meta class.
		/// </returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			// Instances are created only by the serializers of concrete subclasses, selected by
			// tag name in TryCreateInstance.
			throw new System.NotSupportedException();
		}

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory){

			// Tag names are compared with the current culture, which is the same comparison used
			// for the "targets" element name.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(ComponentPort.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = rootClass.AllDescendants;

			if (allDerivedClasses != null) {

				foreach (DomainClassInfo derivedClass in allDerivedClasses) {

					Type derivedClassType = derivedClass.ImplementationClass;

					// Abstract classes are left out because they cannot be instantiated. The
					// moniker table below has no such filter, since a moniker never creates an
					// instance.
					if (!derivedClassType.IsAbstract) {

						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);

						if (derivedClassSerializer != null) {

							string tagName = derivedClassSerializer.XmlTagName;

							// Classes with an empty tag name, including this one, are never
							// entered in the table. As a result they are never chosen by tag.
							if (!string.IsNullOrEmpty(tagName)) {

								// Dictionary.Add throws if two subclasses declare the same tag
								// name.
								derivedClasses.Add(tagName, derivedClass);
							}
						}
					}
				}
			}
		}

		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>Tries the create an element based on a moniker.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read serialized element content from.</param>
		/// <param name="sourceRolePlayer">The element containing the link to the target returned..</param>
		/// <param name="relDomainClassId">The ID of the DomainRelationship that relates the two types of ModelElements.</param>
		/// <param name="partition">The Partition instance.</param>
		/// <returns>A Moniker instance that makes reference to the desired ModelElement.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition){
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				string elementNodeName = reader.LocalName;

				if (derivedClassMonikers == null) {
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo targetClass = null;

				if (derivedClassMonikers.TryGetValue(elementNodeName, out targetClass) && targetClass != null) {
					// Create the real instance.
					ComponentPortSerializer serializer = serializationContext.Directory.GetSerializer(targetClass.Id) as ComponentPortSerializer;
					
					// This is delegated the same way as TryCreateInstance. The subclass
					// serializer's own moniker attribute name is the one used.
					moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}
		/// <summary>Creates the moniker instance.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read serialized element content from.</param>
		/// <param name="sourceRolePlayer">The element containing the link to the target returned..</param>
		/// <param name="relDomainClassId">The ID of the DomainRelationship that relates the two types of ModelElements.</param>
		/// <param name="partition">The Partition instance.</param>
		/// <returns>
		///   <paramref name="Moniker" />.
		/// </returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The attribute name comes from the virtual property, so a subclass serializer reads
			// its own attribute. A missing or empty attribute is reported, and no moniker is
			// created.
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerString))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The moniker is built as a reference to a ComponentPort, whatever subclass serializer
			// handled it.
			Moniker monikerInstance = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ComponentPort.DomainClassId, monikerString, partition.Store);
			// The file location, line and column are recorded so that a later resolution failure
			// can point back to the source text.
			monikerInstance.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				monikerInstance.Line = lineInfo.LineNumber;
				monikerInstance.Column = lineInfo.LinePosition;
			}
			return monikerInstance;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory){

			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(ComponentPort.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = rootClass.AllDescendants;

			if (allDerivedClasses != null) {

				foreach (DomainClassInfo derivedClass in allDerivedClasses) {

					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);

					if (derivedClassSerializer != null) {

						string tagName = derivedClassSerializer.MonikerTagName;

						if (!string.IsNullOrEmpty(tagName)) {

							derivedClassMonikers.Add(tagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>Writes the moniker.</summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="writer">The writer.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relSerializer">The serializer for the relationship between the two types of ModelElements.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
			// Ports cannot be written as references. Any attempt to do so is reported as a
			// serialization error, and nothing is written.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ComponentPort");
		}
		/// <summary>Write out supplied ComponentPort element</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ComponentPort instance to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized output to.</param>
		/// <param name="rootElementSettings">XmlWriterSettings to apply when creating a new XmlWriter (Not Supported at this level yet).</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
			throw new System.NotSupportedException();
		}
		/// <summary>Write element's value to XML.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <param name="writer">XmlWriter to write serialized content to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
			base.WriteElements(serializationContext, element, writer);
			ComponentPort obj = element as ComponentPort;
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, obj, writer);
		}
		private static void WriteChildElements(SerializationContext serializationContext, ComponentPort element, System.Xml.XmlWriter writer) {
			// Handle the "targets" child element collection.
			ReadOnlyCollection<Connection> childElements = Connection.GetLinksToTargets(element);

			// The "targets" wrapper is written only when at least one outgoing connection exists.
			// Reading treats a missing wrapper the same as an empty one.
			if (!serializationContext.Result.Failed && childElements.Count != 0) {
				writer.WriteStartElement("targets");

				foreach (Connection child in childElements) {
					// Writing stops at the first failure, but the end tag below is still written
					// so the XML stays well formed.
					if(serializationContext.Result.Failed) break;
					// Each connection is written by the serializer of its own domain class, so
					// derived connections keep their extra data.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					serializer.Write(serializationContext, child, writer);
				}

				writer.WriteEndElement();
			}
		}
		/// <summary>Calculate the qualified name of the supplied ComponentPort</summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">ComponentPort element.</param>
		/// <returns>Qualified name of supplied element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) {
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			ComponentPort target = element as ComponentPort;

			string name = target.Name;
			string qualifiers = null;

			// The name is built from the chain of embedding parents. For example, a parent
			// qualified as "/lib/Comp" and a port named "In" give "/lib/Comp/In".
			ModelElement parentElement = DomainClassInfo.FindEmbeddingElement(target);
			
			if (parentElement != null) {
				
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				qualifiers = parentSerializer.CalculateQualifiedName(directory, parentElement);
			}

			// With no parent, or with a parent that gives an empty qualifier, the name becomes
			// "/In".
			if (string.IsNullOrEmpty(qualifiers))
				return string.Format(CultureInfo.CurrentCulture, "/{0}", name);

			if (SimpleMonikerResolver.IsFullyQualified(qualifiers))
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifiers, name);

			// A parent name that is not fully qualified gets a leading slash added. For example,
			// "Comp" gives "/Comp/In".
			return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", qualifiers, name);
		}
		/// <summary>Gets the qualifier prefix to be used for monikerization (used by child reference monikers).</summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">ComponentPort instance.</param>
		/// <returns>Qualifier that should be prefixed for nested element monikers.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) {
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			ComponentPort obj = element as ComponentPort;

			// A port adds nothing of its own to the qualifier. It passes on its embedding parent's
			// qualifier, or an empty string when it has no parent.
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(obj);
			if (parent != null) {
				DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, parent);
			}
			return System.String.Empty;
		}
		#endregion
		#endregion
	}
}
