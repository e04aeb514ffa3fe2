namespace CyvaTixApi
{
    using System;
    using System.Linq;
    using DraneTia;

    /// <summary>The kinds of archive an output type can pack its files into.</summary>
    public enum eArchiveType
    {
        None,
        Zip,
    }

    /// <summary>The checksums an output type can write beside its files.</summary>
    public enum eHashAlgorithmType
    {
        None,
        Md5,
        Sha1,
        Sha256,
        Sha384,
        Sha512,
    }

    /// <summary>An archive format to choose from (Id "0": none).</summary>
    public class OutputArchiveFormat
    {
        public OutputArchiveFormat(eArchiveType format)
        {
            Format = format;
        }

        public eArchiveType Format { get; }

        public string Id => ((int)Format).ToString();

        public string Name => Format.ToString();

        /// <summary>The formats the output type's pane offers, None first; a format read back is the one of its kind there.</summary>
        public static OutputArchiveFormat[] All { get; } = ((eArchiveType[])Enum.GetValues(typeof(eArchiveType))).Select(f => new OutputArchiveFormat(f)).ToArray();

        public override bool Equals(object obj) => obj is OutputArchiveFormat other && other.Format == Format;

        public override int GetHashCode() => (int)Format;
    }

    /// <summary>A checksum algorithm to choose from (Id "0": none).</summary>
    public class OutputHashAlgorithm
    {
        public OutputHashAlgorithm(eHashAlgorithmType type)
        {
            HashAlgorithmType = type;
        }

        public eHashAlgorithmType HashAlgorithmType { get; }

        public string Id => ((int)HashAlgorithmType).ToString();

        public string Name => HashAlgorithmType.ToString();

        /// <summary>The algorithms the output type's pane offers, None first; an algorithm read back is the one of its kind there.</summary>
        public static OutputHashAlgorithm[] All { get; } = ((eHashAlgorithmType[])Enum.GetValues(typeof(eHashAlgorithmType))).Select(t => new OutputHashAlgorithm(t)).ToArray();

        public override bool Equals(object obj) => obj is OutputHashAlgorithm other && other.HashAlgorithmType == HashAlgorithmType;

        public override int GetHashCode() => (int)HashAlgorithmType;
    }

    /// <summary>How an output type packs its files: format, one archive per batch or per document, password, the index file packed with them.</summary>
    public class OutputArchive
    {
        public OutputArchiveFormat ArchiveFormat { get; set; } = new OutputArchiveFormat(eArchiveType.None);

        public bool PerBatch { get; set; }

        public bool Encrypted { get; set; }

        public string Password { get; set; }

        public bool ArchiveIndexes { get; set; }

        public OutputIndexingXmlSettings ArchiveIndexingSettings { get; set; }
    }

    /// <summary>The checksum an output type writes: its algorithm, per batch or per document.</summary>
    public class OutputChecksum
    {
        public OutputHashAlgorithm HashAlgorithm { get; set; } = new OutputHashAlgorithm(eHashAlgorithmType.None);

        public bool PerBatch { get; set; }
    }

    public partial class OutputType
    {
        /// <summary>The output type the window's export runs (one at a time is chosen in its menu).</summary>
        public bool IsEnabled { get; set; }

        /// <summary>Its place among the project's output types.</summary>
        public int Index => Parent?.Children.IndexOf(this) ?? -1;

        public OutputArchive Archive { get; } = new OutputArchive();

        public OutputChecksum Checksum { get; } = new OutputChecksum();
    }
}
