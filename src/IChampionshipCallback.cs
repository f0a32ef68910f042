/*
 * Defines the notifications a service pushes to each connected client over a duplex channel. Every
 * operation is one-way, so the sender does not wait for the client to handle it and gets no reply
 * or fault back. Inserts and updates send the whole transport object, while most deletions send
 * only an identifier.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Simpler.Championships.Service.Transport;

namespace Simpler.Championships.Service
{
    [ServiceContract]
    public interface IChampionshipCallback
    {
        [OperationContract (IsOneWay = true)]
        void ChampionshipUpserted(LocalChampionship championship);

        [OperationContract(IsOneWay = true)]
        void BowlerUpserted(LocalBowler bowler);

        [OperationContract(IsOneWay = true)]
        void BowlerDeleted(int bowlerid);

        [OperationContract(IsOneWay = true)]
        void EntryUpserted(LocalEntry entry);

        [OperationContract(IsOneWay = true)]
        void EntryDeleted(int entryNumber);

        [OperationContract(IsOneWay = true)]
        void SquadUpserted(SquadDefinition squad);

        [OperationContract(IsOneWay = true)]
        void ResultUpserted(LocalSeries series);

        [OperationContract(IsOneWay = true)]
        void BowlerManagementGroupUpserted(LocalBowlerGroup group);

        [OperationContract(IsOneWay = true)]
        void BowlerGroupMembershipUpserted(LocalGroupMember membership);

        /// <summary>
        /// Unlike the other deletions, this one carries the whole membership rather than a single
        /// id.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void BowlerGroupMembershipDeleted(LocalGroupMember membership);

        [OperationContract(IsOneWay = true)]
        void PaymentUpserted(LocalPayment payment);


        [OperationContract(IsOneWay = true)]
        void TrophyEventUpserted(LocalTrophyEvent trophyEvent);

        [OperationContract(IsOneWay = true)]
        void TrophyEventDeleted(int trophyEventId);

        [OperationContract(IsOneWay = true)]
        void TrophyDivisionUpserted(LocalTrophyDivision division);

        [OperationContract(IsOneWay = true)]
        void TrophyDivisionDeleted(int divisionId);

        [OperationContract(IsOneWay = true)]
        void TrophyQualifierUpserted(LocalQualifier qualifier);

        [OperationContract(IsOneWay = true)]
        void TrophyQualifierDeleted(int qualifierId);

        [OperationContract(IsOneWay = true)]
        void RecordUpserted(LocalRecord record);

        [OperationContract(IsOneWay = true)]
        void RecordDeleted(int recordId);
        
        /// <summary>
        /// Sends a batch of draws in one call instead of one message per draw.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void LaneDrawUpserted(IEnumerable<LaneDraw> draws);


        [OperationContract(IsOneWay = true)]
        void CheckinUpserted(CheckinUpsert data);
    }

    /// <summary>
    /// Values rise with severity from None at 0 to Error at 4, so levels can be compared
    /// numerically against a threshold.
    /// </summary>
    public enum LogLevel
    {
        None = 0,
        Debug = 1,
        Information = 2,
        Warning = 3,
        Error = 4,
    }
}
