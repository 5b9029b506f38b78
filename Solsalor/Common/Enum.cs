/*
 * Defines a two-value mapping kind and a set of status codes whose explicit numbers run from 0 to
 * 13.
 */
using System.Data;

namespace Solsalor.Common
{
    public enum MappingType
    {
        Signature = 0,
        Campaign = 1
    }

    public enum SolsalorStatusCodes
    {
        Success = 0,
        NoEmail = 1,
        ServerError = 2,
        NoSignaturesAndCampaigns = 3,
        IsSynching = 4,
        NoEmailFromServer = 5,
        OutlookNotRunning = 6,
        Unkown =7,
        /// <summary>
        /// SUCCESS (8) is a distinct value from Success (0).
        /// </summary>
        SUCCESS = 8,
        SUCCESS_NOT_LOGGEDIN = 9,
        FAILURE_NO_EMAILACCOUNT = 10,
        FAILURE_NO_EMAILACCOUNT_FOR_SOLSALOR = 11,
        FAILURE_CONNECTION = 12,
        FAILURE_CONNECTION_404 = 13,
    }
}
