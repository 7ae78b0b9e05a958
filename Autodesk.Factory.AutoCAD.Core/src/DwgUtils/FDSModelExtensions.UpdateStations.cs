using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using FactoryDataModel = Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.DwgUtils
{
	public static partial class FDSModelExtensions
	{
		static internal FactoryDataModel.DMOperation CreatePAOperationForStation(Models.ModelsContainer parentContainer, FactoryDataModel.DMOperation sourceOperation, FactoryDataModel.DMStation sourceStation, ObjectId<ProcessStation> paStationId)
		{
			if (parentContainer == null)
			{
				throw new ArgumentNullException("parentContainer");
			}
			if (sourceOperation == null)
			{
				throw new ArgumentNullException("sourceOperation");
			}
			if (sourceStation == null)
			{
				throw new ArgumentNullException("sourceStation");
			}
			if (paStationId == null || paStationId.IsValid == false)
			{
				throw new ArgumentNullException("paStationId");
			}

			// Create a PA operation
			var paOpId = Models.OperationInstance.CreateProcessOperation(parentContainer.ObjectId, sourceOperation.Name);
			// The category is read once, because it decides both which side records the
			// station-operation link and when that happens.
			var category = paStationId.Use(s => s.Category);

			// add the assignment relationship between station and operation
			if (category != AutoCAD.Models.OperationCategory.Move)
				paOpId.UseForWrite(o => o.AssignStation(paStationId.Id));

			SetPAOperationBasicProperties(paOpId, sourceOperation, sourceStation);

			if (category == AutoCAD.Models.OperationCategory.Move)
			{
				paStationId.UseForWrite(o => o.AssignOperation(paOpId.Id));
			}

			// bind operation's CADEntityHandle
			return new FactoryDataModel.DMOperation(sourceOperation, false) { HandleOfFactOperation = paOpId.Handle.Value };
		}

		/// <summary>
		/// <para>Update DMStation's Operation. (including Move Station's Operation)</para> 
		/// <para>1: retrieve PA station according to DMStation</para> 
		/// <para>2: Modifies operations according to DMStation</para>
		/// </summary>
		///<para>Note: Assume that there is no difference between SourceDomain and TargetDomain</para> 
		/// <param name="database">DMStation is in this database</param>
		/// <param name="sourceStation">Source DMStation which has same entity id as TargetStation</param>
		/// <param name="targetDomain">DMStation resident on FactoryProcessModel</param>
		static internal void UpdatePAStationAndOperations(this Database database, FactoryDataModel.DMStation sourceStation, FactoryDataModel.FactoryProcessModel sourceDomain, FactoryDataModel.FactoryProcessModel targetDomain)
		{
			if (sourceStation == null)
			{
				throw new ArgumentNullException("sourceStation");
			}
			if (sourceDomain == null)
			{
				throw new ArgumentNullException("sourceDomain");
			}
			if (targetDomain == null)
			{
				throw new ArgumentNullException("targetDomain");
			}
			// Move stations are skipped, so neither the PA objects nor the target domain change
			// for them.
			if (sourceStation.StationType == StationType.Move)
			{
				return;
			}
			var factoryDb = new FactoryDatabase(database);
			var container = factoryDb.ResourceService.FactoryModel.ModelsContainer;
			// All PA edits in this update run in one transaction and are committed only after the
			// target domain is patched; any exception thrown earlier ends the transaction without
			// committing.
			using (var trans = database.TransactionManager.StartTransaction())
			{
				// 1: find target PA station according to target DMStation
				var targetStation = targetDomain.StationList.FirstOrDefault(p => p.EntityId == sourceStation.EntityId);
				if (targetStation == null)
				{
					throw new InvalidOperationException("target DMStation to update is not exist");
				}
				var paStationId = ObjectId<ProcessStation>.Null;
				// The PA station is matched by handle among the container's station roots; a
				// station that is not a root is reported as missing.
				foreach (var psId in container.ObjectId.Use(c => c.ProcessStationRoots))
				{
					if (psId.Handle.Value == targetStation.CADEntityHandle)
					{
						paStationId = psId;
						break;
					}
				}
				if (paStationId == ObjectId<ProcessStation>.Null)
				{
					throw new InvalidOperationException("target PA station is not exist");
				}

				// 2: Synchronize the change of DMStation. Modify Operations according to the source operations
				SetPAStationBasicProperties(paStationId, sourceStation);
				var sourceOperations = sourceStation.Operations;
				var targetOperations = targetStation.Operations;
				// New Operations on DMStation
				var newOperations = sourceOperations.FindAll(sourceOp => targetStation.Operations.Exists(targetOp => targetOp.HandleOfFactOperation == sourceOp.HandleOfFactOperation) == false);
				// Existing Operations on DMStation
				var existOperations = sourceOperations.FindAll(sourceOp => targetStation.Operations.Exists(targetOp => targetOp.HandleOfFactOperation == sourceOp.HandleOfFactOperation));
				// Removed Operations on DMStation
				var removedOperations = targetOperations.FindAll(targetOp => sourceStation.Operations.Exists(sourceOp => sourceOp.HandleOfFactOperation == targetOp.HandleOfFactOperation) == false);
				foreach (var op in newOperations)
				{
					// The source operation takes the new PA handle, as the source station replaces
					// the target below, so the next update finds it instead of creating it again.
					var factOp = CreatePAOperationForStation(container, op, sourceStation, paStationId);
					op.HandleOfFactOperation = factOp.HandleOfFactOperation;
					targetStation.Operations.Add(factOp);
				}
				foreach (var op in existOperations)
				{
					var factOp = FindPAOperationByHandle(container, op.HandleOfFactOperation);
					if (factOp == ObjectId<ProcessOperation>.Null)
					{
						throw new InvalidOperationException("target PA operation is not exist");
					}
					SetPAOperationBasicProperties(factOp, op, sourceStation);
					// The refreshed copy goes back at the same index, so the target list keeps its
					// order; it holds the source operation's data, not the PA object.
					var index = targetStation.Operations.FindIndex(o => o.HandleOfFactOperation == op.HandleOfFactOperation);
					targetStation.Operations.RemoveAt(index);
					targetStation.Operations.Insert(index, new FactoryDataModel.DMOperation(op, false));
				}
				foreach (var op in removedOperations)
				{
					var factOp = FindPAOperationByHandle(container, op.HandleOfFactOperation);
					// FindPAOperationByHandle is called here without a Null check, unlike the loop
					// for existing operations above.
					RemovePAOperation(container, factOp, paStationId);
					targetStation.Operations.Remove(op);
				}

				// 3: replace target station with new station
				var targetStationIndex = targetDomain.StationList.IndexOf(targetStation);
				targetDomain.StationList.RemoveAt(targetStationIndex);
				// The replacing source station takes the target's CAD handle, so later lookups by
				// CADEntityHandle still reach the same PA station.
				sourceStation.CADEntityHandle = targetStation.CADEntityHandle;
				targetDomain.StationList.Insert(targetStationIndex, sourceStation);

				trans.Commit();
			}
		}

		/// <summary>
		/// remove the PA station which correspond to the DMStation 
		/// </summary>
		/// <param name="database">DMStation is in this database</param>
		/// <param name="dmStation">DMStation which does not exist any more</param>
		/// <param name="targetDomain">FactoryProcessModel which DMStation resident on</param>
		internal static void RemoveStation(this Database database, FactoryDataModel.DMStation dmStation, FactoryDataModel.FactoryProcessModel targetDomain)
		{
			if (dmStation == null)
			{
				throw new ArgumentNullException("dmStation");
			}
			if (targetDomain == null)
			{
				throw new ArgumentNullException("targetDomain");
			}
			var factoryDb = new FactoryDatabase(database);
			var container = factoryDb.ResourceService.FactoryModel.ModelsContainer;
			if (dmStation.StationType != StationType.Move)
			{
				var paStationId = FindPAStationByHandle(container, dmStation.CADEntityHandle);
				// A station that is missing or already erased makes this return early, so the
				// DMStation also stays in the target domain.
				if (paStationId == ObjectId<ProcessStation>.Null || paStationId.IsErased)
				{
					return;
				}
				var operations = new List<ObjectId<ProcessOperation>>();
				foreach (var op in dmStation.Operations)
				{
					var factOp = FindPAOperationByHandle(container, op.HandleOfFactOperation);
					// Only operations that still exist are collected, so those already erased or
					// never bound are skipped without error.
					if (factOp != ObjectId<ProcessOperation>.Null && factOp.IsErased == false)
					{
						operations.Add(factOp);
					}
				}

				// The station is detached from the container roots before it is erased, and its
				// operations after it, so no root points at an erased object.
				container.ObjectId.UseForWrite(c => c.RemoveProcessStationRoot(paStationId));
				paStationId[OpenMode.ForWrite].Erase();

				foreach (var operationId in operations)
				{
					container.ObjectId.UseForWrite(c => c.RemoveProcessOperationRoot(operationId));
					operationId[OpenMode.ForWrite].Erase();
				}
			}
			// A Move station has no PA objects of its own and is only removed from the domain
			// list.
			targetDomain.StationList.Remove(dmStation);
		}

		/// <summary>
		/// Rebuild all operation connections
		/// </summary>
		/// <param name="database">refresh database</param>
		/// <param name="sourceDomain">source domain</param>
		/// <param name="targetDomain">target domain</param>
		static internal void RebuildPAOperationConnections(this Database database, FactoryDataModel.FactoryProcessModel sourceDomain, FactoryDataModel.FactoryProcessModel targetDomain)
		{
			if (sourceDomain == null)
			{
				throw new ArgumentNullException("sourceDomain");
			}
			if (targetDomain == null)
			{
				throw new ArgumentNullException("targetDomain");
			}
			var factoryDb = new FactoryDatabase(database);
			var container = factoryDb.ResourceService.FactoryModel.ModelsContainer;

			// delete all PAOperationConnection when refreshing
			container.ObjectId.UseForWrite(c =>
			{
				foreach (var cnId in c.ProcessStationConnectionRoots)
				{
					c.RemoveProcessStationConnectionRoot(cnId);
					cnId[OpenMode.ForWrite].Erase();
				}
				foreach (var cnId in c.ProcessOperationConnectionRoots)
				{
					// Operation connection roots are only detached here; the objects themselves
					// are erased by the per-operation loop below through the input and output
					// lists.
					c.RemoveProcessOperationConnectionRoot(cnId);
				}
			});

			foreach (var opId in container.ProcessOperationRootIds)
			{
				opId.UseForWrite(op =>
				{
					foreach (var cnId in op.InputConnection.Items)
					{
						op.InputConnection.Remove(cnId);
						cnId[OpenMode.ForWrite].Erase();
					}

					foreach (var cnId in op.OutputConnection.Items)
					{
						op.OutputConnection.Remove(cnId);
						cnId[OpenMode.ForWrite].Erase();
					}
				});
			}

			// rebuild the relationship between operation
			foreach (var operationConnection in sourceDomain.OperationConnectionList)
			{
				// Connections are rebuilt only from the source domain, so any link that exists
				// only in the drawing is lost.
				BuildPAOperationConnection(container, operationConnection, sourceDomain, targetDomain);
			}
		}
	}
}
