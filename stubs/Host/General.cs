// Stand-in for the host application's general framework (parameter checks, transactions,
// fast serialization framing, the rheology calculator): a plain replacement with the members the
// plug-in calls.
using System;
using System.IO;
using CalroVex.CommonComponents.ResultsHandler;

namespace CalroVex.CommonComponents.General
{
    public enum UserLevels
    {
    }

    public interface ITransactionManager
    {
    }

    public interface ILimitsPool
    {
    }

    public class TransactedEventsManager
    {
        public TransactedEventsManager(object owner)
        {
        }
    }

    public class Scalar
    {
        public Scalar(Guid variable)
        {
        }
    }

    public static class CheckParameter
    {
        public static void ForNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}

namespace CalroVex.CommonComponents.General.FastSerialization
{
    public enum FastSerializationLogEventType { Error }

    public interface IFastSerializationLog
    {
        void Add(string message, FastSerializationLogEventType type, string source);
    }

    /// <summary>Frames content as type id, version and byte count, then the content.</summary>
    public class FastSerializationWriteHelper2
    {
        private readonly short typeId;
        private readonly byte version;
        private readonly BinaryWriter writer;
        private long countPosition;

        public FastSerializationWriteHelper2(short typeId, byte version, BinaryWriter writer)
        {
            this.typeId = typeId;
            this.version = version;
            this.writer = writer;
        }

        public void PreWrite()
        {
            writer.Write(typeId);
            writer.Write(version);
            countPosition = writer.BaseStream.Position;
            writer.Write(0);
        }

        public void PostWrite()
        {
            writer.Flush();
            long end = writer.BaseStream.Position;
            writer.BaseStream.Position = countPosition;
            writer.Write((int)(end - countPosition - sizeof(int)));
            writer.Flush();
            writer.BaseStream.Position = end;
        }
    }

    /// <summary>Reads the frame FastSerializationWriteHelper2 writes.</summary>
    public class FastSerializationReadHelper2
    {
        private readonly short typeId;
        private readonly byte version;
        private readonly BinaryReader reader;
        private readonly IFastSerializationLog log;
        private readonly object owner;
        private long contentEnd;

        public FastSerializationReadHelper2(short typeId, byte version, BinaryReader reader, IFastSerializationLog log, object owner)
        {
            this.typeId = typeId;
            this.version = version;
            this.reader = reader;
            this.log = log;
            this.owner = owner;
        }

        /// <summary>False, after a log entry, when the type id is not the expected one or the version is newer.</summary>
        public bool PreRead(out byte thisVersion, out int thisByteCount)
        {
            thisVersion = 0;
            thisByteCount = 0;
            short readTypeId = reader.ReadInt16();
            if (readTypeId != typeId)
            {
                log.Add(string.Format("Type id 0x{0:X4} found where 0x{1:X4} was expected.", readTypeId, typeId), FastSerializationLogEventType.Error, Convert.ToString(owner));
                return false;
            }
            thisVersion = reader.ReadByte();
            thisByteCount = reader.ReadInt32();
            if (thisVersion > version)
            {
                log.Add(string.Format("Version {0} is newer than {1}.", thisVersion, version), FastSerializationLogEventType.Error, Convert.ToString(owner));
                return false;
            }
            contentEnd = reader.BaseStream.Position + thisByteCount;
            return true;
        }

        /// <summary>Moves past the framed content.</summary>
        public void PostRead()
        {
            reader.BaseStream.Position = contentEnd;
        }
    }
}

namespace CalroVex.CommonComponents.RheologyGeneral
{
    public class ResultsMatrixCalculatorRheologyGeneral : ResultsMatrixCalculator
    {
        public ResultsMatrixCalculatorRheologyGeneral(ResultsMatrix matrix)
        {
        }
    }
}
