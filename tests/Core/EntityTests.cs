/*
 * Checks EntityBase behaviour through a small Article entity. It covers the checksum SetCrc
 * computes, how SelectableCollection forwards property changes, and the two Synchronize overloads
 * that copy server results back into local entities. Every article gets the same creator and
 * creation time, so any checksum difference comes from what a test changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Infrastructure;
using Xunit;

namespace Ixtera.Tests.Core
{
    public class EntityTests
    {
        private sealed class Article : EntityBase
        {
            private string name;

            public string Name
            {
                get { return name; }
                // Setting the name through SetPropertyValue is what lets the change reach the
                // collection's subscribers in the deselection test.
                set { SetPropertyValue(ref name, value); }
            }
        }

        private static Article NewArticle(string name)
        {
            return new Article { Name = name, CreateUser = "anna", CreateDateTime = new DateTime(2024, 1, 2) };
        }

        [Fact]
        public void ChecksumCoversTheDataButNotKeyStateOrChecksum()
        {
            // SetCrc returns the entity, so the call can be chained.
            var first = NewArticle("Bolt").SetCrc();
            var second = NewArticle("Bolt");
            second.State = EntityState.Modified;
            second.SetCrc();
            // The keys and states differ but the data is the same, so equal checksums show that
            // neither key nor state goes into the sum.
            Assert.NotEqual(first.PrKey, second.PrKey);
            Assert.Equal(first.CRCCheck, second.CRCCheck);

            second.Name = "Nut";
            // Changing only the name changes the checksum.
            Assert.NotEqual(first.CRCCheck, second.SetCrc().CRCCheck);
        }

        [Fact]
        public void DeselectingKeepsForwardingChangesOfTheListedArticles()
        {
            var bolt = NewArticle("Bolt");
            var nut = NewArticle("Nut");
            var articles = new SelectableCollection<Article>(new[] { bolt, nut });
            articles.SelectedItems.Add(bolt);
            // Only the first article was selected; after deselecting, a change to the second
            // article must still reach a subscriber added afterwards.
            articles.DeselectItems();

            var changed = new List<string>();
            articles.SubscribeToPropertyChangedEvent((sender, args) => changed.Add(args.PropertyName));
            nut.Name = "Washer";

            Assert.Contains("Name", changed);
        }

        [Fact]
        public void SynchronizeTakesTheServerStateAndRefusesFailures()
        {
            var saved = NewArticle("Bolt");
            var deleted = NewArticle("Nut");
            deleted.State = EntityState.Deleted;
            var failed = NewArticle("Screw");
            var invalid = NewArticle("Washer");
            // There is one response per entity plus one for a key no entity has. Each entity's
            // state, checksum, validation error and audit fields decide what it takes.
            var states = new[]
            {
                new EntityResponseState { PrKey = saved.PrKey, State = EntityState.Unchanged, CRCSum = 7, CreatedAt = new DateTime(2024, 2, 1), CreateUser = "srv", UpdatedAt = new DateTime(2024, 2, 2), UpdateUser = "ben" },
                new EntityResponseState { PrKey = deleted.PrKey, State = EntityState.Deleted },
                new EntityResponseState { PrKey = failed.PrKey, State = EntityState.ConcurrencyFailed, CRCSum = 9 },
                new EntityResponseState { PrKey = invalid.PrKey, State = EntityState.Unchanged, ValidationError = "Name too long" },
                new EntityResponseState { PrKey = Guid.NewGuid(), State = EntityState.InsertFailed }
            };

            // Synchronize returns the responses it refuses: the concurrency failure and the one
            // with a validation error, in input order. The response whose key matches no entity is
            // not returned.
            var refused = new EntityBase[] { saved, deleted, failed, invalid }.Synchronize(states).ToList();

            Assert.Equal(new[] { failed.PrKey, invalid.PrKey }, refused.Select(s => s.PrKey));
            // An accepted response gives the entity its state, checksum and audit fields from the
            // server.
            Assert.Equal(EntityState.Unchanged, saved.State);
            Assert.Equal(7, saved.CRCCheck);
            Assert.Equal("srv", saved.CreateUser);
            Assert.Equal("ben", saved.UpdateUser);
            // A confirmed deletion marks the entity inactive.
            Assert.True(deleted.Inactive);
            // The refused response's checksum of 9 is not taken, so the value stays zero because
            // SetCrc was never called.
            Assert.Equal(0, failed.CRCCheck);
            // Because of the validation error, the entity ends up Added instead of taking the
            // server's Unchanged.
            Assert.Equal(EntityState.Added, invalid.State);
        }

        [Fact]
        public void SynchronizeFromAnotherEntityTakesItsInactiveFlag()
        {
            var local = NewArticle("Bolt");
            var server = NewArticle("Bolt");
            server.Inactive = true;

            // Synchronizing from another entity copies its Inactive flag and leaves the local
            // entity Unchanged.
            local.Synchronize(server);

            Assert.True(local.Inactive);
            Assert.Equal(EntityState.Unchanged, local.State);
        }
    }
}
