/*
 * Stores hybrid MessageItemDto rows in SQLite, using Id to detect duplicates. Adds, updates and
 * cleanup run under one AsyncLock so each check-then-write finishes before another write starts;
 * the two read methods take no lock.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Hybrid
{
    using Fendemex.Mobile.Squad.Core;
    using Fendemex.Mobile.Squad.Core.Extensions;
    using SQLite;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public class HybridRepository : IHybridRepository
    {
        private readonly SQLiteAsyncConnection connection;

        /// <summary>
        /// Serializes the count-then-write steps of AddAsync, UpdateAsync and CleanupAsync within
        /// this instance.
        /// </summary>
        private readonly AsyncLock writeLock;

        public HybridRepository(SQLiteAsyncConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            this.connection = connection;
            this.writeLock = new AsyncLock();
        }

        /// <summary>
        /// Returns true only when no row had this Id and the item was inserted; a second add with
        /// the same Id returns false and leaves the stored row unchanged.
        /// </summary>
        public async Task<bool> AddAsync(MessageItemDto messageItem)
        {
            if (messageItem == null)
            {
                throw new ArgumentNullException(nameof(messageItem));
            }

            using (await this.writeLock.LockAsync().ConfigureAwait(false))
            {
                var recordsWithSameId = await this.connection
                    .Table<MessageItemDto>()
                    .Where(x => x.Id == messageItem.Id)
                    .CountAsync()
                    .ConfigureAwait(false);

                if (recordsWithSameId == 0)
                {
                    await this.connection.InsertAsync(messageItem).ConfigureAwait(false);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false without writing when no row has this Id, so it never inserts.
        /// </summary>
        public async Task<bool> UpdateAsync(MessageItemDto messageItem)
        {
            if (messageItem == null)
            {
                throw new ArgumentNullException(nameof(messageItem));
            }

            using (await this.writeLock.LockAsync())
            {
                var recordWithSameId = await this.connection
                    .Table<MessageItemDto>()
                    .Where(x => x.Id == messageItem.Id)
                    .CountAsync()
                    .ConfigureAwait(false);

                if (recordWithSameId != 0)
                {
                    await this.connection.UpdateAsync(messageItem).ConfigureAwait(false);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns rows whose Status equals any of the given values; HybridManager calls it with
        /// None and Queued to reload items for retry.
        /// </summary>
        public async Task<IEnumerable<MessageItemDto>> GetAsync(params MessageStatus[] status)
        {
            return await this.connection
                .Table<MessageItemDto>()
                .Where(x => status.Contains(x.Status))
                .ToListAsync()
                .ConfigureAwait(false);
        }

        public async Task<IEnumerable<MessageItemDto>> GetAllAsync()
        {
            return await this.connection
                .Table<MessageItemDto>()
                .ToListAsync()
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes rows received before cleanupDate; with a forwardTimeout only those that
        /// IsCompleted under it, and with null every older row. Returns the summed DeleteAsync
        /// counts, i.e. the rows removed. Example: three older rows, two completed, timeout given:
        /// two are deleted and 2 is returned.
        /// </summary>
        public async Task<int> CleanupAsync(DateTime cleanupDate, TimeSpan? forwardTimeout)
        {
            var cleanupCount = 0;

            using (await this.writeLock.LockAsync().ConfigureAwait(false))
            {
                var recordToCleanup = await this.connection
                    .Table<MessageItemDto>()
                    .Where(x => x.Received < cleanupDate)
                    .ToListAsync()
                    .ConfigureAwait(false);

                foreach (var item in recordToCleanup.Where(x => !forwardTimeout.HasValue || x.IsCompleted(forwardTimeout.Value)))
                {
                    cleanupCount += await this.connection.DeleteAsync(item).ConfigureAwait(false);
                }
            }

            return cleanupCount;
        }
    }
}
