/*
 * Wraps a non-generic Queue so that account requests are added and removed under SyncRoot. Dequeue
 * on an empty queue returns a newly constructed AccountQueueStruct instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UAService
{
	//!アカウントキュー用Queueクラス継承
	internal class AccountQueue : Queue
	{
		//シグネチャ回避　絶対に使わないこと
		public void Enqueue(Object obj)
		{
			
		}

		//! 正しいキューの追加
        public void Enqueue(AccountQueueStruct structSetData)
        {
			lock (this.SyncRoot)
			{
                base.Enqueue(structSetData);
			}
        }

		//! キューから値を取り出して戻り値とする
		//! キューが空の場合はnullを返す
		public AccountQueueStruct Dequeue()
		{
			AccountQueueStruct structReturn;
			lock (this.SyncRoot)
			{
                // Count is checked inside the lock, so no other locker can empty the queue between
                // the check and base.Dequeue.
                if (this.Count > 0)
				{
					structReturn = (AccountQueueStruct)base.Dequeue();
					return structReturn;
				}
				else
				{
					AccountQueueStruct accountQueueStruct = new AccountQueueStruct();
					structReturn = accountQueueStruct;
				}
 			}

			return structReturn;
		}
	}
}
