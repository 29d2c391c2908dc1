/*
 * Tests the shared base layer: the grid query pipeline ToDataSourceResponse with its filtering,
 * sorting, paging, name mapping and derived-field rewriting; merging of ServiceResponse results;
 * domain events sent through the unit of work's DomainEventBus; validation that depends on the
 * calling app; change history written on save; sync retry limits; and fixed message, icon and
 * preference catalogues. Leaf and All build the filter tree the pipeline reads: a leaf holds a
 * field, an operator and an optional value, and an "and" node holds child filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Dallerel.Model.Data.Item;
using Dallerel.Model.Data.Leg;
using Dallerel.Model.Data.Manifest;
using Dallerel.Model.Public.Jobs;
using DalleRel.Model.API.Responses;
using DalleRel.Model.Config;
using DalleRel.Model.Customer;
using DalleRel.Model.Exceptions;
using DalleRel.Model.Filter;
using DalleRel.Model.Filter.JobPlusMain;
using DalleRel.Model.Job;
using DalleRel.Model.Logging;
using DalleRel.Model.Photo;
using DalleRel.Model.Profile;
using DalleRel.Model.TrackAndTrace;
using DalleRel.Model.User;
using DalleRel.Model._Base;
using Infrastructure.AppSettings;
using Infrastructure.Exchange;
using Infrastructure.Traceability;
using Moq;
using Xunit;

namespace Tests.Model.Base
{
    public class BaseJobTests
    {
        private static FilterDTO Leaf(string field, string op, object value = null) => new FilterDTO { Field = field, Operator = op, Value = value };

        private static FilterDTO All(params FilterDTO[] filters) => new FilterDTO { Logic = "and", Filters = filters };

        [Fact]
        public void AGridRequestGivesThePageAndTheTotalOfItsMatches()
        {
            // Dates are built from the first of the current month, so the "thismonth" filter gives
            // the same result whatever day the test runs.
            var first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // "thismonth" keeps from the first up to, but not including, the first of next month.
            // Jobs 1, 4 and 5 match: 2 is a tick early, 6 falls in next month, 7 has no date and 3
            // is in MEL.
            var legs = new List<LegFlatDTO>
            {
                new LegFlatDTO { JobID = 1, Branch = "SYD", DateRequired = first.AddDays(1).AddHours(10) },
                new LegFlatDTO { JobID = 2, Branch = "SYD", DateRequired = first.AddTicks(-1) },
                new LegFlatDTO { JobID = 3, Branch = "MEL", DateRequired = first },
                new LegFlatDTO { JobID = 4, Branch = "SYD", DateRequired = first },
                new LegFlatDTO { JobID = 5, Branch = "SYD", DateRequired = first.AddMonths(1).AddTicks(-1) },
                new LegFlatDTO { JobID = 6, Branch = "SYD", DateRequired = first.AddMonths(1) },
                new LegFlatDTO { JobID = 7, Branch = "SYD" },
            };
            var request = new FilteredRequestDTO
            {
                Filter = All(Leaf("DateRequired", "thismonth"), Leaf("Branch", "eq", "SYD")),
                Sort = new[] { new SortDTO { Field = "JobID", Dir = "desc" } },
                Skip = 1,
                Take = 1
            };

            // Sorted by JobID descending the matches are 5, 4, 1; Skip 1 and Take 1 leave job 4.
            FilteredResponseDTO<LegFlatDTO> page = legs.AsQueryable().ToDataSourceResponse(request);

            // Total counts every match before paging.
            Assert.Equal(3, page.Total);
            Assert.Equal(new long[] { 4 }, page.Data.Select(l => l.JobID));
        }

        [Fact]
        public void AnEmptySortListCountsAndReturnsEveryRow()
        {
            var legs = new List<LegFlatDTO> { new LegFlatDTO { JobID = 1 }, new LegFlatDTO { JobID = 2 } };

            // An empty Sort and no Take return every row.
            FilteredResponseDTO<LegFlatDTO> page = legs.AsQueryable().ToDataSourceResponse(new FilteredRequestDTO { Sort = new SortDTO[0] });

            Assert.Equal((2, 2), (page.Total, page.Data.Count()));
        }

        /// <summary>
        /// A grid row type whose field name, Reference, differs from LegFlatDTO's LegRef.
        /// </summary>
        private class GridLeg
        {
            public string Reference { get; set; }
        }

        [Fact]
        public void GridNamesAreMappedAndDerivedFieldsRewritten()
        {
            var legs = new List<LegFlatDTO>
            {
                new LegFlatDTO { JobID = 7, ItemNo = 10, LegNo = 1, LegRef = "7-10-1", Status = "DONE", ExternalStatus = "Delivered" },
                new LegFlatDTO { JobID = 7, ItemNo = 1, LegNo = 2, LegRef = "7-1-2", Status = "DONE", ExternalStatus = "Delivered" },
                new LegFlatDTO { JobID = 7, ItemNo = 1, LegNo = 1, LegRef = "7-1-1", Status = "READY", ExternalStatus = "Delivered" },
                new LegFlatDTO { JobID = 8, ItemNo = 1, LegNo = 1, LegRef = "8-1-1", Status = "DONE", ExternalStatus = "Booked" },
            };
            // Filters and sorts named Reference in the grid are applied to LegRef in the query.
            var mapper = new DataSourceRequestMapper<LegFlatDTO, GridLeg>().AddMaping(l => l.LegRef, g => g.Reference);
            // After this rewrite a Status filter is tested against ExternalStatus: 7-1-1 has
            // Status READY but is still kept as Delivered, while 8-1-1, which is Booked, is
            // dropped.
            var request = new DataSourceConverter().TransformDerivedFields(new FilteredRequestDTO
            {
                Filter = All(Leaf("Status", "eq", "Delivered"), Leaf("Reference", "startswith", "7-")),
                Sort = new[] { new SortDTO { Field = "LegRef", Dir = "asc" } }
            }, true);

            var page = legs.AsQueryable().ToDataSourceResponse(request, l => new GridLeg { Reference = l.LegRef }, mapper);

            // Sorting by LegRef as text puts "7-10-1" after "7-1-2".
            Assert.Equal(new[] { "7-1-1", "7-1-2", "7-10-1" }, page.Data.Select(g => g.Reference));

            var unsorted = new FilteredRequestDTO { Take = 2 };
            // Take with no sort and no default sort mapping throws.
            Assert.Throws<Exception>(() => legs.AsQueryable().ToDataSourceResponse(unsorted, l => new GridLeg(), mapper));
            // The default sort on JobID puts job 8 first, so the highest JobID comes first, and
            // the Total of 4 covers all rows.
            page = legs.AsQueryable().ToDataSourceResponse(unsorted, l => new GridLeg { Reference = l.LegRef }, mapper.AddDefaultSortMaping(l => l.JobID));
            Assert.Equal((4, "8-1-1"), (page.Total, page.Data.First().Reference));
        }

        [Fact]
        public void MergedResponsesKeepFailureAndGatherMessages()
        {
            var saved = new ServiceResponse<int>().SetData(5).AllGood("Saved");
            // A failed merge makes the whole result fail and, with resetDataIfFailed, clears Data
            // to 0. The later good merge does not restore OK and adds no message, because it was
            // given no text.
            var merged = new ServiceResponse<int>(Response.Good, 5)
                .Merge(saved)
                .Merge(Response.Bad("No fleet"), resetDataIfFailed: true)
                .Merge(new ServiceResponse<int>().AllGood());

            Assert.True(merged.NotOK);
            Assert.Equal(0, merged.Data);
            Assert.True(merged.IsResponsesAggregate);
            // Messages are gathered with the error before the earlier success text.
            Assert.Equal(new[] { "No fleet", "Saved" }, merged.Messages.Select(m => m.Text));
            Assert.Equal(Response.Msg.MsgType.Error, merged.Messages.First().Type);

            var http = new HTTPResponseModel { Data = merged };
            http.AddError("No fleet");
            // Resolve marks the response resolved and keeps the errors already added.
            http.Resolve();
            Assert.Equal((true, "No fleet"), (http.IsResolved, http.Error.Single()));
        }

        [Fact]
        public void ALegAssignedToAManifestReachesTheManifestHandler()
        {
            var uow = new InMemoryUnitOfWork();
            uow.Repo<IManifestRepository>().Setup(r => r.Get(9)).Returns(new ManifestRDTO { PkId = 9 });
            // FindaAllForManifest returns no legs for manifest 9.
            uow.Repo<ILegRepository>().Setup(r => r.FindaAllForManifest(9)).Returns(new List<LegRDTO>());

            // The manifest handler loads manifest 9 and updates it; the saved Cubic is 2.5, the
            // assigned leg's value.
            uow.DomainEventBus.DispatchEvent(new LegBaseDomainModel.LegAssignManifestEvent(9, uow, new LegRDTO { PkId = 3, Cubic = 2.5m }, new Trace("ann")));

            uow.Repo<IManifestRepository>().Verify(r => r.Update(9, It.Is<ManifestRDTO>(m => m.Cubic == 2.5m)));
        }

        [Fact]
        public void ValidationFollowsTheAppAndSavingWritesTheChangeLog()
        {
            var uow = new InMemoryUnitOfWork();
            var item = new ItemDM(new ItemRDTO { PkId = 11, JobId = 5, ItemNo = 1 }, uow);

            Assert.True(item.ValidateState(new UserTicketDomainModel(enApp.FreightPlus_Courier, enDomain.NPT, enDBAccount.DalleRel)).OK);
            // Validates Qty alone, with the app name placed in the context items under the key the
            // attribute reads.
            Func<string, bool> nullQtyIsValidFor = app => Validator.TryValidateProperty(null, new ValidationContext(item, null, new Dictionary<object, object> { { Constants.Validation.AppnNameRequiredDataKey, app } }) { MemberName = "Qty" }, new List<ValidationResult>());
            // A null Qty is refused for FreightPlus_Courier but accepted for JobPlus_Med.
            Assert.False(nullQtyIsValidFor("FreightPlus_Courier"));
            Assert.True(nullQtyIsValidFor("JobPlus_Med"));
            // Without the app name in the context items, validation throws instead of returning
            // false.
            Assert.Throws<InvalidOperationException>(() => Validator.TryValidateProperty(null, new ValidationContext(item) { MemberName = "Qty" }, null));

            var logged = uow.RecordHistory();
            item.AddHistory(new[] { new ChangeTrace(11, "Notes", item.EntityType, "", "fragile", new Trace("ann")) });
            item.SaveChanges();
            // Saving twice calls the repository's Update twice, yet the history holds a single
            // entry, so pending history is written once and then cleared.
            item.SaveChanges();

            uow.Repo<IItemRepository>().Verify(r => r.Update(11, It.IsAny<ItemRDTO>()), Times.Exactly(2));
            Assert.Equal(new[] { "11 Notes fragile" }, logged.Select(c => c.EntityPkId + " " + c.PropertyName + " " + c.To));
        }

        /// <summary>
        /// Without an app context RequiredInAContext applies to every app, and StringLength caps
        /// Code at three characters.
        /// </summary>
        private class Coded : DalleRel.Model.DomainModelBase
        {
            [DalleRel.Model.Attribute.RequiredInAContext]
            public string Name { get; set; } = "N";

            [StringLength(3)]
            public string Code { get; set; }

            public Response Check() => ValidateState();
        }

        [Fact]
        public void ARequiredFieldForEveryAppAndALengthRuleAreChecked()
        {
            Assert.True(new Coded { Code = "ABC" }.Check().OK);
            Assert.False(new Coded { Name = null }.Check().OK);
            Assert.False(new Coded { Code = "ABCD" }.Check().OK);
        }

        [Fact]
        public void SyncErrorsRetryUpToTheLimitThenCancel()
        {
            var customer = new CustomerMM { Account = "A1" };
            // Each of the first five failures throws SyncUpdateException; the sixth cancels the
            // sync, and ErrorsCount stays at 5.
            for (var i = 0; i < 5; i++)
                Assert.Throws<SyncUpdateException>(() => customer.ThrowError("offline"));
            var cancel = Assert.Throws<SyncCancelException>(() => customer.ThrowError("offline"));

            Assert.Equal((5, "offline"), (customer.ErrorsCount, cancel.MessageRaw));
            // The cancel message carries the object serialised as JSON.
            Assert.Contains("\"Account\":\"A1\"", cancel.Message);
            // An unknown exception such as a timeout is turned into a cancel.
            Assert.IsType<SyncCancelException>(new PhotoMM().ResolveUnknownException(new TimeoutException()));

            // Marking the object as synced resets ErrorsCount to zero.
            customer.MarkAsSyncedWithServer();
            Assert.Contains("\"ErrorsCount\":0", customer.ToJSON());
        }

        [Fact]
        public void CataloguesGiveTheirTextsAndIcons()
        {
            Assert.Equal(("Manifested", "ManifestedIcon.svg"), (TrackAndTraceMessenger.Name(enTrackAndTraceStage.StageOne, enTrackAndTraceType.Freight), TrackAndTraceMessenger.Image(enTrackAndTraceStage.StageOne, enTrackAndTraceType.Freight)));
            Assert.Equal("Configuration Dispatch.StoreRelease has not been set in customer DB!", DomainConfiguration.Messages.NotConfigured(DomainConfiguration.Dispatch.StoreRelease.Details));
            Assert.Equal("Manifest with UID = '9' has been successfully update!", LogMessenger.ObjectSuccessAction(enDomaiModels.Manifest, enLogSupportedActions.Update, "9"));

            var details = new AppDetailsDomainModel { Preferences = new List<PreferencesDM> { new PreferencesDM { Type = "ThemePreferences", Key = "Theme", Value = ThemeDM.DefaultDarkThemeName } } };
            // FindPreference needs both type and key to match; when none does, it returns an empty
            // string, as the next line shows.
            Assert.Equal("SpDefaultDark", details.FindPreference(new ProfileAppSetting(AppSettings.enProfileSettingsType.ThemePreferences, "Theme")));
            Assert.Equal("", details.FindPreference(new ProfileAppSetting(AppSettings.enProfileSettingsType.GridPreferences, "Theme")));
        }

        [Fact]
        public void EachDomainModelIsNamedAsItself()
        {
            var models = new[] { enDomaiModels.Fleet, enDomaiModels.Contact, enDomaiModels.GPS, enDomaiModels.Consignee };

            // Each enum value's name is its text form.
            Assert.Equal(new[] { "Fleet", "Contact", "GPS", "Consignee" }, models.Select(m => m.ToString()));
        }
    }
}
