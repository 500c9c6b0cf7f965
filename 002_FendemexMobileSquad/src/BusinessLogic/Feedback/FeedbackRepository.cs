/*
 * Stores FeedbackItemDto rows in a sqlite-net table through an async connection. Add, update and
 * cleanup run under one async lock, so each existence check and the write that follows it cannot
 * interleave with another write made through this repository. The two read methods run without the
 * lock.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Feedback {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using SQLite;
    using Fendemex.Mobile.Squad.Core;

    public class FeedbackRepository : IFeedbackRepository {
        readonly SQLiteAsyncConnection connection;
        readonly AsyncLock writeLock;

        public FeedbackRepository(SQLiteAsyncConnection connection) {
            if(connection == null) {
                throw new ArgumentNullException(nameof(connection));
            }

            this.connection = connection;
            writeLock = new AsyncLock();
        }

        public async Task<bool> AddAsync(FeedbackItemDto feedbackItem) {
            if(feedbackItem == null) {
                throw new ArgumentNullException(nameof(feedbackItem));
            }

            using(await writeLock.LockAsync()
                                 .ConfigureAwait(false)) {
                // Inserts only when no row has this Id. A duplicate returns false and leaves the
                // stored row unchanged.
                if(await connection.Table<FeedbackItemDto>()
                                   .Where(x => x.Id == feedbackItem.Id)
                                   .CountAsync()
                                   .ConfigureAwait(false) == 0) {
                    await connection.InsertAsync(feedbackItem)
                                    .ConfigureAwait(false);
                    return true;
                }
            }

            return false;
        }

        public async Task<bool> UpdateAsync(FeedbackItemDto feedbackItem) {
            if(feedbackItem == null) {
                throw new ArgumentNullException(nameof(feedbackItem));
            }

            using(await writeLock.LockAsync()
                                 .ConfigureAwait(false)) {
                // Mirrors AddAsync: an Id that is not stored returns false instead of creating a
                // row.
                if(await connection.Table<FeedbackItemDto>()
                                   .Where(x => x.Id == feedbackItem.Id)
                                   .CountAsync()
                                   .ConfigureAwait(false) != 0) {
                    await connection.UpdateAsync(feedbackItem)
                                    .ConfigureAwait(false);
                    return true;
                }
            }

            return false;
        }

        public async Task<IEnumerable<FeedbackItemDto>> GetAsync(params FeedbackStatus[] status) {
            // Returns the items whose Status equals any of the passed values, as FeedbackManager
            // uses with None and Queued.
            return await connection.Table<FeedbackItemDto>()
                                   .Where(x => status.Contains(x.Status))
                                   .ToListAsync()
                                   .ConfigureAwait(false);
        }

        public async Task<IEnumerable<FeedbackItemDto>> GetAllAsync() {
            return await connection.Table<FeedbackItemDto>()
                                   .ToListAsync()
                                   .ConfigureAwait(false);
        }

        public async Task<int> CleanupAsync(DateTime cleanupDate, TimeSpan? forwardTimeout) {
            var count = 0;

            using(await writeLock.LockAsync()
                                 .ConfigureAwait(false)) {
                // Rows older than cleanupDate are loaded first, and the completion filter below
                // then runs on that list in memory.
                var items = await connection.Table<FeedbackItemDto>()
                                            .Where(x => x.Received < cleanupDate)
                                            .ToListAsync()
                                            .ConfigureAwait(false);
                // Without a timeout, every row older than cleanupDate is deleted. With one, only
                // the rows that IsCompleted accepts are deleted, so an old item that is unreported
                // and not yet expired survives cleanup.
                foreach(var item in items.Where(x => !forwardTimeout.HasValue || x.IsCompleted(forwardTimeout.Value))) {
                    // The row counts that each DeleteAsync reports are summed and returned as the
                    // number of removed items.
                    count += await connection.DeleteAsync(item)
                                             .ConfigureAwait(false);
                }
            }

            return count;
        }
    }
}
