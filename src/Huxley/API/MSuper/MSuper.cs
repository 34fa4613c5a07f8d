/*
 * Result and status classes with settable properties, two immutable status holders, a mapper from
 * a registration projection to MSuperEmployee, and a hash helper. AuthorisationStatus and
 * BatchPaymentStatus take their values in the constructor and expose no setters; the rest can be
 * filled by assignment or by deserialization.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Projections;

namespace VALNEVIK.Huxley.API.MSuper
{
    public class AuthorisationStatus
    {
        public AuthorisationStatus(string message) => Message = message;
        public string Message { get; }
    }

    public class BatchPaymentStatus
    {
        public BatchPaymentStatus(int code, string message)
        {
            Code = code;
            Message = message;
        }

        public int Code { get; }
        public string Message { get; }
    }

    public class SuperBatchPaymentAuthorisation
    {
        public string AuthorisationId { get; set; }
        public string Email { get; set; }
        public string AuthorisationCode { get; set; }
        public AuthorisationStatus Status { get; set; }
    }

    public interface ISuperBatchPayment
    {
        string BatchPaymentId { get; set; }
        BatchPaymentStatus BatchPaymentStatus { get; set; }
        /// <summary>
        /// The authorisation's Status is an immutable AuthorisationStatus, so changing it means
        /// assigning a new object.
        /// </summary>
        SuperBatchPaymentAuthorisation CurrentAuthorisation { get; set; }
    }

    public class MSuperPayment
    {
        public IPaySuperannuationEvent PaySuperannuationEvent { get; set; }
        public string ReferenceData { get; set; }
    }

    public interface ILiveServiceRegisterStatus
    {
        int LiveSuperServiceRegisterStatus { get; set; }
    }

    public class LiveServiceAvailabilityStatus
    {
        public int LiveSuperServiceAvailabilityStatus { get; set; }
    }

    public class MSuperAuthorisationResult
    {
        public string AuthorisationId { get; set; }
        public string Email { get; set; }
        public string Status { get; set; }
    }

    public class MSuperVerifyAuthorisationResult
    {
        public int BatchPaymentStatusCode { get; set; }
        public string BatchPaymentStatus { get; set; }
    }

    public class RefreshedBatchPaymentStatus
    {
        public int BatchPaymentId { get; set; }
        public int StatusCode { get; set; }
        public string StatusMessage { get; set; }
    }

    public class MSuperBatchStatusResult
    {
        /// <summary>
        /// The list properties of these results stay null until a list is assigned.
        /// </summary>
        public List<RefreshedBatchPaymentStatus> RefreshedBatchPaymentStatusList { get; set; }
    }

    public class MSuperRegisterEmployeesResult
    {
        public List<ILiveCardRegistrationProjection> RegisteredEmployeeList { get; set; }
    }

    public class MSuperRegisterSuperFundResult
    {
        public string SuperFundIdentifier { get; set; }
    }

    // The employee as LiveSuper receives it.
    public class MSuperEmployee
    {
        public int CardId { get; set; }
        public string RegistrationId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? DateOfBirth { get; set; }
    }

    public static class RegisterEmployeesMapper
    {
        /// <summary>
        /// The ?. leaves RegistrationId null when the projection has no
        /// LiveCardRegistrationProjection; the other fields are copied as they are.
        /// </summary>
        public static MSuperEmployee CreateEmployeeFromProjection(IPaySuperEmployeeRegistrationProjection projection) => new MSuperEmployee
        {
            CardId = projection.CardId,
            RegistrationId = projection.LiveCardRegistrationProjection?.RegistrationId,
            FirstName = projection.FirstName,
            LastName = projection.LastName,
            DateOfBirth = projection.DateOfBirth
        };
    }

    /// <summary>
    /// SerializeAndHash hashes the UTF-8 JSON of the value with SHA-256 and keeps the first 4 of
    /// its 32 bytes as an int, in the machine's byte order; on a little-endian machine the bytes 01
    /// 00 00 00 give 1. Serializing as object uses the run-time type, so equal public property
    /// values give equal hashes, and a change in property order or serializer settings changes
    /// them. With only 32 bits kept, different values can collide.
    /// </summary>
    public static class MSuperUtility
    {
        // A hash that stays the same across processes, so a stored hash can be compared later.
        public static int SerializeAndHash(object value) =>
            BitConverter.ToInt32(SHA256.HashData(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(value))), 0);
    }
}
