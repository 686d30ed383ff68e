/*
 * Keeps the virtual-currency data in JSON-backed storage properties, one per table, with a simple
 * transaction layer over them. Each table works on an in-memory copy and writes it back through
 * RequestCommit. Outside a transaction the write happens at once; inside one it is deferred as
 * pending changes. VcaDatabase owns the four tables as a singleton, and ExecuteInTransaction
 * starts a transaction on each, then commits or rolls back all of them, and always ends them.
 * VcaStateTable passes each transaction call on to its account and stock tables so both take part.
 */
using Renrebex.TalkingFriends.Billing;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Renrebex.TalkingFriends.VirtualCurrency.Database
{
	/// <summary>
	/// items is the working copy, storage holds the persisted value, and snapshot is the restore
	/// point taken when a transaction starts.
	/// </summary>
	internal class TableBase<T>
		: ITransactional
	{
		private readonly Renrebex.Utils.JSONStorageProperty<T> storage;

		private bool inTransaction;
		private bool pendingChanges;

		private bool snapshotAvailable;
		private T snapshot;

		private T items;

		internal TableBase(string storagePropertyName, T defautlValue)
		{
			storage = new Renrebex.Utils.JSONStorageProperty<T>(storagePropertyName, defautlValue);

			// Reads the current stored value so Items is usable right after construction.
			this.ReloadItems();
		}

		protected T Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		protected void ReloadItems()
		{
			this.items = this.storage.Value;
			this.pendingChanges = false;
		}

		/// <summary>
		/// Outside a transaction every change is written at once. Inside one it only sets
		/// pendingChanges and leaves the write to Commit.
		/// </summary>
		protected void RequestCommit()
		{
			if (this.inTransaction)
			{
				this.pendingChanges = true;
			}
			else
			{
				this.Commit();
			}
		}

		public void StartTransaction()
		{
			this.inTransaction = true;

			// The snapshot is a copy of the stored value, not the in-memory items, which share the
			// stored object and change in place; so rollback goes back to the last commit.
			this.snapshot = JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(this.storage.Value));
			this.snapshotAvailable = true;
		}

		/// <summary>
		/// Changes still pending here were never committed, so they are rolled back before the
		/// transaction flags are cleared.
		/// </summary>
		public void EndTransaction()
		{
			if (this.pendingChanges)
			{
				this.Rollback();
			}

			this.inTransaction = false;
			this.snapshotAvailable = false;
		}

		public void Commit()
		{
			this.storage.Value = this.items;
			this.pendingChanges = false;
		}

		/// <summary>
		/// Does nothing outside a transaction or before a snapshot exists. Otherwise it writes the
		/// snapshot back to storage and reloads items from it, which also clears pendingChanges.
		/// </summary>
		public void Rollback()
		{
			if (this.inTransaction && this.snapshotAvailable)
			{
				this.storage.Value = this.snapshot;
				this.ReloadItems();
			}
		}
	}

	internal class KeyValueTable<KeyType, ValueType>
		: TableBase<Dictionary<KeyType, ValueType>>
	{
		internal KeyValueTable(string storagePropertyName)
			: base(storagePropertyName, new Dictionary<KeyType, ValueType>())
		{
		}

		/// <summary>
		/// Reloads from storage before returning, so the result is the stored value and
		/// pendingChanges is cleared.
		/// </summary>
		public IReadOnlyDictionary<KeyType, ValueType> LoadAll()
		{
			this.ReloadItems();

			return this.Items;
		}

		/// <summary>
		/// Dictionary.Add throws on a key that is already present; use AddOrUpdate when the key may
		/// exist.
		/// </summary>
		public void Add(KeyType key, ValueType value)
		{
			this.Items.Add(key, value);
			this.RequestCommit();
		}

		/// <summary>
		/// Returns false without requesting a commit when the key is absent.
		/// </summary>
		public bool Update(KeyType key, ValueType value)
		{
			if (!this.Items.ContainsKey(key))
			{
				return false;
			}
			this.Items[key] = value;
			this.RequestCommit();
			return true;
		}

		/// <summary>
		/// Tries Update first and calls Add only when the key was missing.
		/// </summary>
		public void AddOrUpdate(KeyType key, ValueType value)
		{
			if (!this.Update(key, value))
			{
				this.Add(key, value);
			}
		}

		public bool Remove(KeyType key)
		{
			if (!this.Items.ContainsKey(key))
			{
				return false;
			}
			this.Items.Remove(key);
			this.RequestCommit();
			return true;
		}

		public void DeleteAll()
		{
			this.Items.Clear();
			this.RequestCommit();
		}
	}

	internal class SingleItemTable<ItemType>
		: TableBase<ItemType>
	{
		internal SingleItemTable(string storagePropertyName, ItemType defaultValue)
			: base(storagePropertyName, defaultValue)
		{
		}

		public ItemType Item
		{
			get
			{
				return base.Items;
			}
			set
			{
				// Only replacing the whole item requests a commit. Changes made to members of the
				// returned object are not tracked here.
				base.Items = value;
				base.RequestCommit();
			}
		}
	}

	internal class Table<ItemType>
		: TableBase<List<ItemType>>
	{
		internal Table(string storagePropertyName)
			: base(storagePropertyName, new List<ItemType>())
		{
		}

		public IReadOnlyList<ItemType> LoadAll()
		{
			this.ReloadItems();

			return this.Items;
		}

		public void Add(ItemType item)
		{
			this.Items.Add(item);
			this.RequestCommit();
		}

		/// <summary>
		/// List.Remove drops only the first equal item, and a commit is requested even when nothing
		/// matched.
		/// </summary>
		public void Remove(ItemType item)
		{
			this.Items.Remove(item);
			this.RequestCommit();
		}

		public void DeleteAll()
		{
			this.Items.Clear();
			this.RequestCommit();
		}
	}

	internal class VcaStateTable
		: ITransactional
	{
		/// <summary>
		/// Both items default to null, so Account and Stock read null until something is stored.
		/// </summary>
		private readonly SingleItemTable<VcaAccount> accountStorage =
			new SingleItemTable<VcaAccount>("vcaAccount", null);

		private readonly SingleItemTable<AddOnStock> stockStorage =
			new SingleItemTable<AddOnStock>("vcaStock", null);

		internal VcaStateTable()
		{
		}

		public VcaAccount Account
		{
			get
			{
				return this.accountStorage.Item;
			}
			set
			{
				this.accountStorage.Item = value;
			}
		}

		public AddOnStock Stock
		{
			get
			{
				return this.stockStorage.Item;
			}
			set
			{
				this.stockStorage.Item = value;
			}
		}

		public void StartTransaction()
		{
			this.accountStorage.StartTransaction();
			this.stockStorage.StartTransaction();
		}

		public void EndTransaction()
		{
			this.accountStorage.EndTransaction();
			this.stockStorage.EndTransaction();
		}

		public void Commit()
		{
			this.accountStorage.Commit();
			this.stockStorage.Commit();
		}

		public void Rollback()
		{
			this.accountStorage.Rollback();
			this.stockStorage.Rollback();
		}
	}

	internal class VcaProcessedPurchaseTable
		: KeyValueTable<string, string>
	{
		internal VcaProcessedPurchaseTable()
			: base("vcaProcessedPurchaseTable")
		{
		}

		internal void AddOrUpdate(
			string orderId,
			PurchaseState purchaseState)
		{
			// The enum is stored by its name, so stored data reads back by matching names rather
			// than numeric values.
			string purchaseStateString = Enum.GetName(typeof(PurchaseState), purchaseState);

			this.AddOrUpdate(orderId, purchaseStateString);
		}

		internal new IReadOnlyDictionary<string, PurchaseState> LoadAll()
		{
			Dictionary<string, PurchaseState> items = new Dictionary<string, PurchaseState>();

			var storedItems = base.LoadAll();

			foreach (KeyValuePair<string, string> storedItem in storedItems)
			{
				PurchaseState purchaseState = PurchaseState.CANCELED;

				// A stored name that matches no PurchaseState reads back as CANCELED rather than
				// failing the load.
				if (!Enum.TryParse<PurchaseState>(storedItem.Value, out purchaseState))
				{
					purchaseState = PurchaseState.CANCELED;
				}

				items[storedItem.Key] = purchaseState;
			}

			return items;
		}
	}

	internal class VcaReceiptTable
		: Table<VcaReceipt>
	{
		internal VcaReceiptTable()
			: base("vcaReceiptTable")
		{
		}
	}

	internal class VcaTransactionTable
		: Table<VcaTransaction>
	{
		internal VcaTransactionTable()
			: base("vcaTransactionTable")
		{
		}
	}

	internal class VcaDatabase
	{
		/// <summary>
		/// Created when the type first initializes; the private constructor keeps it the only
		/// instance.
		/// </summary>
		public static VcaDatabase Instance = new VcaDatabase();

		/// <summary>
		/// Every transaction step walks this list in order: transactions, receipts, state, then
		/// processed purchases.
		/// </summary>
		IList<ITransactional> tables = new List<ITransactional>();

		private VcaDatabase()
		{
			this.TransactionTable = new VcaTransactionTable();
			tables.Add(this.TransactionTable);

			this.ReceiptTable = new VcaReceiptTable();
			tables.Add(this.ReceiptTable);

			this.StateTable = new VcaStateTable();
			tables.Add(this.StateTable);

			this.ProcessedPurchaseTable = new VcaProcessedPurchaseTable();
			tables.Add(this.ProcessedPurchaseTable);
		}

		public VcaTransactionTable TransactionTable { get; private set; }

		public VcaReceiptTable ReceiptTable { get; private set; }

		public VcaStateTable StateTable { get; private set; }

		public VcaProcessedPurchaseTable ProcessedPurchaseTable { get; private set; }

		public void PreventClose()
		{
		}

		public void CloseWithDelay()
		{
		}

		public void ExecuteInTransaction(Func<bool> methodToExecute)
		{
			// Locking the instance serializes transactions run through this method.
			lock (this)
			{
				try
				{
					this.StartTransaction();

					// A false result rolls back every table, just as a thrown exception does. The
					// exception is swallowed, so the caller cannot tell the two apart.
					bool success = methodToExecute();
					if (success)
					{
						this.Commit();
					}
					else
					{
						this.Rollback();
					}
				}
				catch
				{
					this.Rollback();
				}
				finally
				{
					// Always runs and clears each table's transaction flags. After Commit or
					// Rollback nothing is pending, so it triggers no second rollback.
					this.EndTransaction();
				}
			}
		}

		private void StartTransaction()
		{
			foreach (ITransactional transactionalTable in this.tables)
			{
				transactionalTable.StartTransaction();
			}
		}

		private void Commit()
		{
			foreach (ITransactional transactionalTable in this.tables)
			{
				transactionalTable.Commit();
			}
		}

		private void Rollback()
		{
			foreach (ITransactional transactionalTable in this.tables)
			{
				transactionalTable.Rollback();
			}
		}

		private void EndTransaction()
		{
			foreach (ITransactional transactionalTable in this.tables)
			{
				transactionalTable.EndTransaction();
			}
		}
	}
}
