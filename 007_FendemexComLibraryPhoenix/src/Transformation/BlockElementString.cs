/*
 * Maps one fixed-length text field of a block's byte buffer to a string entry in the
 * configuration, at the path built from the block definition. Decode reads the field's bytes and
 * ends the text at the first NUL. Encode writes the configured text into a zero-filled field, or
 * writes the init text when reading the configured text reports an issue. Plausibility checks the
 * configured entry, and Default seeds it with the init text.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;
using System.Collections.Generic;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockElementString : BlockElement
    {
        /// <summary>
        /// Default text, used by Default and by Encode when the configuration yields no value; the
        /// constructor rejects any init text longer than count characters.
        /// </summary>
        private readonly string init;

        public override string TypeDescription
        {
            get
            {
                string typeName = GetType().ToString();
                // Keeps only the simple type name, so a namespace-qualified BlockElementString
                // becomes BlockElementString, which then reads "String [8]" for a count of 8.
                typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);

                return typeName.Replace("BlockElement", "") + " [" + this.count + "]";
            }
        }

        public override string DefaultDescription
        {
            get { return this.init; }
        }

        /// <summary>
        /// Without init the default is the empty text.
        /// </summary>
        public BlockElementString(IBlock block, int offset, int count, string path)
            : this(block, offset, count, path, "")
        {
        }

        public BlockElementString(IBlock block, int offset, int count, string path, string init)
            : base(block, offset, count, path)
        {
            this.init = init;

            if (init.Length > count)
            {
                throw new BlockElementInvalidException("Init parameter for '" + path + "' is too long");
            }
        }

        public override void Decode(StorageBlock storage, Configuration configuration)
        {
            string value = new PhoenixEncoding().GetString(storage.Data, this.offset, this.count);
            // The field is padded with NUL bytes, so "AB" stored in an 8-byte field comes back as
            // "AB" and not as two letters followed by six NUL characters.
            int index = value.IndexOf('\0');
            if (index != -1)
            {
                value = value.Remove(index);
            }
            configuration.SetString(BuildAbsolutePath(storage.Definition), value);
        }

        public override bool Encode(Configuration configuration, StorageBlock storage)
        {
            string value;
            bool selected = true;

            PhoenixEncoding phoenixEncoding = new PhoenixEncoding();
            // A non-null result is an issue, meaning there is no usable value; the init text is
            // written instead and the bytes are marked as not selected.
            if (configuration.GetString(BuildAbsolutePath(storage.Definition), out value) != null)
            {
                value = this.init;
                selected = false;
            }
            byte[] data = phoenixEncoding.GetBytes(value);

            // Clearing the whole field first leaves NUL padding after shorter text; the copy below
            // stops at count bytes, so longer encoded text is cut off.
            for (int i = 0; i < this.count; i++)
            {
                storage.Data[this.offset + i] = 0;
            }

            Array.Copy(data, 0, storage.Data, this.offset, Math.Min(this.count, data.GetLength(0)));
            storage.SetHandledData(this.offset, this.count, true);
            storage.SetSelectedData(this.offset, this.count, selected);

            return selected;
        }

        public override void Plausibility(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            string value;

            string path = BuildAbsolutePath(storageDefinition);
            Issue issue = configuration.GetString(path, out value);
            if (issue != null)
            {
                report.Add(issue);
                return;
            }

            // Text longer than the field only raises a warning and is not rejected.
            if (value.Length > base.Count)
            {
                report.Add(new FormatIssue(Classification.Warning, path));
                return;
            }
        }

        public override void Default(Configuration configuration, StorageBlockDefinition storageDefinition, bool overwrite)
        {
            string path = BuildAbsolutePath(storageDefinition);

            if (overwrite || !configuration.Exists(path))
            {
                configuration.SetString(path, this.init);
            }
        }
    }
}
