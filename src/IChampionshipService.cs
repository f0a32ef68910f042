/*
 * Declares the request-reply operations clients call on the championship service: listing,
 * loading, saving and deleting championship data, plus backup, publishing and verification tasks.
 * The contract requires a session and names IChampionshipCallback as its callback. Each client
 * therefore connects over a duplex, sessionful binding, and the service can push change
 * notifications back on the same channel. Unlike the callbacks, these operations are not one-way,
 * so each caller waits for the reply or a fault.
 */
using Simpler.Championships.Service.Transport;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Simpler.Championships.Service
{
    /// <summary>
    /// SessionMode.Required makes WCF reject bindings without sessions, and the callback contract
    /// means a client must supply an IChampionshipCallback implementation when it connects.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IChampionshipCallback))]
    public interface IChampionshipService
    {
        [OperationContract]
        void Subscribe(string machine, string user);

        [OperationContract]
        DateTime Heartbeat();

        [OperationContract]
        List<ChampionshipBase> ListChampionships();

        [OperationContract]
        List<LocalBowler> ListBowlers();

        [OperationContract]
        LocalBowler LoadBowler(int bowlerId);

        [OperationContract]
        LocalEntry LoadEntry(int number);

        [OperationContract]
        List<LocalEntry> ListEntries(int? seedPoint);

        [OperationContract]
        List<SquadDefinition> ListSquads();

        [OperationContract]
        SquadDefinition LoadSquad(Guid squadId);

        [OperationContract]
        LocalChampionship LoadChampionship(string file);

        [OperationContract]
        List<PayoutDistribution> ListPayoutDistributions();

        /// <summary>
        /// Save operations do not share a result type: this one and several others return bool,
        /// SaveBowler and SaveEntry return an int, and the rest return nothing, so a void save can
        /// report failure only through a fault.
        /// </summary>
        [OperationContract]
        bool SaveChampionship(LocalChampionship championship);

        [OperationContract]
        int SaveBowler(LocalBowler bowler);

        [OperationContract]
        int SaveEntry(LocalEntry entry);

        [OperationContract]
        void DeleteEntry(int entryNumber);

        [OperationContract]
        bool SaveSquad(SquadDefinition squad);

        [OperationContract]
        bool SaveResults(List<LocalSeries> scores);

        [OperationContract]
        void SaveBowlerManagementGroup(LocalBowlerGroup group);

        [OperationContract]
        bool SaveBowlerGroupMembership(LocalGroupMember membership);

        [OperationContract]
        bool DeleteBowlerGroupMembership(LocalGroupMember membership);

        [OperationContract]
        List<LocalBowlerGroup> ListBowlerManagementGroups();

        [OperationContract]
        List<LocalGroupMember> ListGroupMemberships();

        [OperationContract]
        List<LocalPayment> ListPayments();

        [OperationContract]
        void SavePayment(LocalPayment payment);


        [OperationContract]
        List<LocalTrophyEvent> ListTrophyEvents();

        [OperationContract]
        void DeleteTrophyEvent(int eventId);

        [OperationContract]
        void ReCheckAllQualifying(int divisionId);

        [OperationContract]
        void DeleteTrophyDivision(int divisionId);

        [OperationContract]
        List<LocalTrophyDivision> ListTrophyEventDivisions();

        [OperationContract]
        List<LocalQualifier> ListTrophyQualifiers(int trophyEventId);

        [OperationContract]
        void SaveTrophyEvent(LocalTrophyEvent trophyEvent);

        [OperationContract]
        void SaveTrophyDivision(LocalTrophyDivision trophyDivision);

        [OperationContract]
        void SaveTrophyQualifier(LocalQualifier qualifier);

        /// <summary>
        /// The list forms of qualifier save and delete send a batch in one request;
        /// DeleteTrophyQualifiers takes ids, while the single delete takes a whole qualifier.
        /// </summary>
        [OperationContract]
        void SaveTrophyQualifiers(List<LocalQualifier> qualifier);

        [OperationContract]
        void DeleteTrophyQualifier(LocalQualifier qualifier);

        [OperationContract]
        void DeleteTrophyQualifiers(List<int> qualifiers);

        [OperationContract]
        bool BackupDatabase();

        [OperationContract]
        List<LocalRecord> LoadRecords();

        [OperationContract]
        void SaveRecord(LocalRecord record);

        [OperationContract]
        void SaveLaneDraw(IEnumerable<LaneDraw> draws);

        [OperationContract]
        bool PublishToWebApi(bool wipeFirst, string webid, string webpass);


        /// <summary>
        /// Check-in data travels here as five separate arguments, while the matching callback sends
        /// one CheckinUpsert object.
        /// </summary>
        [OperationContract]
        void SaveCheckin(int series, bool isIn, int bowlerid, int entry, int position);


        [OperationContract]
        bool ActivateCarnival(string id, string pass);

        [OperationContract]
        bool ComScoreFullPush(string code);

        [OperationContract]
        void DeleteRecord(int recordId);

        [OperationContract]
        void DownloadRecords();

        [OperationContract]
        void SetWebTarget(int newTarget);

        /// <summary>
        /// Takes a sequence of queries and returns a list of the same AverageVerification type.
        /// </summary>
        [OperationContract]
        List<AverageVerification> VerifyAverages(IEnumerable<AverageVerification> queryList);


		[OperationContract]
		void DeleteBowler(int id);
	}
}
