/*
 * Imports line-delimited JSON export files into the database. Files are handled one after another
 * in the dictionary's enumeration order, and each line is deserialized as the model type paired
 * with its file. Course lines past the fourth, counted across all course files, need a valid
 * license; without one, the database backup is restored and the sync state is told the import was
 * canceled. Records from older data model versions are re-read into per-version legacy shapes and
 * validated, and then valid ones are passed to Import.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Microsoft.Extensions.Logging;
using SQLite;
using System.ComponentModel.DataAnnotations;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Licensing;

namespace DrateTo.TeacherStudio.Services
{
    public partial class DataService : IDataService
    {
        /// <summary>
        /// Returns false when the license check or validation stops the import, true once every
        /// line of every file has been processed; exceptions from Import propagate.
        /// </summary>
        async Task<bool> SyncFromVersion16(Dictionary<IStorageFileWrapper, Type> sortedImports, string dbBackup, MetaData metadata)
        {
            // Declared outside the file loop, so the course limit applies to the total of all
            // course lines rather than per file.
            var courseCount = 0;
            // Process each storage file
            foreach (var storageFilePair in sortedImports)
            {
                // Zero-based index within the current file, reset per file and used only in error
                // messages.
                var currentModelLine = 0;
                var fileLines = await storageFilePair.Key.ReadLinesAsync();
                foreach (var line in fileLines)
                {
                    // check if the file is a course-file "Course.json" will only be content in it provide the license check is performed
                    if (storageFilePair.Value == typeof(DrateTo.TeacherStudio.Models.Course))
                    {
                        // Every line of a course file counts, whether or not it later turns out
                        // valid.
                        courseCount++;
                        // The first four course lines import freely; from the fifth on, every
                        // course line repeats the license check, e.g. six courses trigger two
                        // checks.
                        if (courseCount > 4)
                        {
                            var licenseIsVaild = await _plusLicenseService.CheckLicense();
                            if (licenseIsVaild.IsSuccessful == false)
                            {
                                // The second license service is consulted only when the plus
                                // license check is not successful.
                                var hasLicense = await _licenseService.HasLicense(GetLicenseId());
                                if (hasLicense == false)
                                {
                                    // The backup is restored before the cancellation is reported,
                                    // so the partially imported data is discarded.
                                    await ReconnectToDBBackup(dbBackup);
                                    await this._syncState.ImportCanceledByLicenseState();
                                    return false;
                                }
                            }
                        }
                    }
                    // it is save to deserialize the model
                    var jsonSerializerInfo = GetTypeInfoForImportType(storageFilePair.Value);
                    // The type info chosen for the file's model type decides which runtime type
                    // the version checks below see.
                    object data = JsonSerializer.Deserialize(line, jsonSerializerInfo);

                    // check if model conversion is required depending on dataModel version
                    if (data is AppointmentRule && metadata.datamodelVersion <= 10)
                    {
                        // The else-if chain picks the oldest matching shape, so version 8 reads
                        // the rule as UntilDataModel10 and version 13 reads it as
                        // UntilDataModel15.
                        data = JsonSerializer.Deserialize<AppointmentRuleUntilDataModel10>(line, ModelSerializerContext.Default.AppointmentRuleUntilDataModel10);
                    }
                    else if (data is AppointmentRule && metadata.datamodelVersion <= 15)
                    {
                        data = JsonSerializer.Deserialize<AppointmentRuleUntilDataModel15>(line, ModelSerializerContext.Default.AppointmentRuleUntilDataModel15);
                    }

                    // Same pattern for appointments, with breakpoints at versions 10, 11 and 15.
                    if (data is Appointment && metadata.datamodelVersion <= 10)
                    {
                        data = JsonSerializer.Deserialize<AppointmentUntilDataModel10>(line, ModelSerializerContext.Default.AppointmentUntilDataModel10);
                    }
                    else if (data is Appointment && metadata.datamodelVersion <= 11)
                    {
                        data = JsonSerializer.Deserialize<AppointmentUntilDataModel11>(line, ModelSerializerContext.Default.AppointmentUntilDataModel11);
                    }
                    else if (data is Appointment && metadata.datamodelVersion <= 15)
                    {
                        data = JsonSerializer.Deserialize<AppointmentUntilDataModel15>(line, ModelSerializerContext.Default.AppointmentUntilDataModel15);
                    }

                    if (data is Course && metadata.datamodelVersion <= 10)
                    {
                        data = JsonSerializer.Deserialize<CourseUntilDataModel10>(line, ModelSerializerContext.Default.CourseUntilDataModel10);
                    }
                    // These are separate ifs, so whether the version-12 check also runs for
                    // version 6 or earlier depends on whether the legacy object is still a
                    // Student.
                    if (data is Student && metadata.datamodelVersion <= 6)
                    {
                        data = JsonSerializer.Deserialize<StudentUntilDataModel6>(line, ModelSerializerContext.Default.StudentUntilDataModel6);
                    }
                    if (data is Student && metadata.datamodelVersion <= 12)
                    {
                        data = JsonSerializer.Deserialize<StudentUntilDataModel12>(line, ModelSerializerContext.Default.StudentUntilDataModel12);
                    }

                    // Grading thresholds reach versions 16 and 17, so even version-16 metadata
                    // converts these records.
                    if (data is GradingCriteria && metadata.datamodelVersion <= 16)
                    {
                        data = JsonSerializer.Deserialize<GradingCriteriaUntilDataModel16>(line, ModelSerializerContext.Default.GradingCriteriaUntilDataModel16);
                    }
                    if (data is GradingRecord && metadata.datamodelVersion <= 16)
                    {
                        data = JsonSerializer.Deserialize<GradingRecordUntilDataModel16>(line, ModelSerializerContext.Default.GradingRecordUntilDataModel16);
                    }
                    if (data is GradingRecord && metadata.datamodelVersion <= 17)
                    {
                        data = JsonSerializer.Deserialize<GradingRecordUntilDataModel17>(line, ModelSerializerContext.Default.GradingRecordUntilDataModel17);
                    }

                    var model = data as Model;
                    var valid = string.Empty;
                    var validty = model?.IsValid(out valid);
                    // Only when both flags are false is the whole import rolled back; Item1 false
                    // with Item2 true skips the line without importing it.
                    if (validty.Item1 == false && validty.Item2 == false)
                    {
                        await ReconnectToDBBackup(dbBackup);
                        // The reported line number is zero-based, so the first line of a file
                        // appears as 0.
                        valid = $"{Resources.SyncErrorLine}: {currentModelLine} {valid}";
                        await this._messageBoxService.ShowAsync(string.Format(Resources.SyncErrorDataNotValid, storageFilePair.Value.Name, valid), Resources.SyncDownloadFailedCaption);
                        return false;
                    }

                    if (validty.Item1)
                    {
                        try
                        {
                            this.Import(data);
                        }
                        catch (Exception e)
                        {
                            // The exception is logged with file type and line, then rethrown
                            // unchanged to the caller.
                            this._logger.LogError(e, $"Sync - Import failed at line {currentModelLine} for type {storageFilePair.Value.Name}");
                            throw;
                        }
                    }
                    // Incremented for imported and skipped lines alike, keeping the index aligned
                    // with the file.
                    currentModelLine++;
                }
            }

            return true;
        }
    }
}
