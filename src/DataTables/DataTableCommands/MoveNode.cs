using System;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.SharedComponents;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
    [DataContract(Name = "MoveNode", Namespace = "LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands")]
    public class MoveNode : BaseDBCommand
    {
        /// <summary>
        /// The fields are serialized so that a command reloaded from the database can be undone
        /// without querying the table again.
        /// </summary>
        [DataMember]
        private readonly string _MUID;
        [DataMember]
        private readonly Point2D _newPosition;
        [DataMember]
        private Dictionary<string, Dictionary<string, byte[]>> _associatedMuids; //String is node column name and byte[] is a point geometry object.
        [DataMember]
        private Point2D _oldPosition;
        /// <summary>
        /// needMove is not a data member, so after a reload it is derived again from the stored
        /// old and new positions.
        /// </summary>
        private bool needMove;

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            needMove = _oldPosition != null && !_oldPosition.Equals(_newPosition);
        }

        public MoveNode(IMUTable table, string MUID, Point2D point2D) : base(table.DataTables)
        {
            _MUID = MUID;
            _table = table;
            _newPosition = point2D;
            // The check runs after the fields are set, so an invalid table still throws before the
            // command can be used.
            if (!(table is IMUNodeBasedTable)) throw new Exception("Input DB table invalid.");
        }

        public override void Execute()
        {
            _timeOfExceution = DateTime.Now;
            _status = UndoCommandStatus.Executing;
            // A set old position marks a redo, so the position captured on the first run is kept
            // rather than read again.
            if (_oldPosition == null) // if oldPosition is null, then this must be command to be executed,
            {                         // the old position could be invalid if the table has no records!
                _oldPosition = ((IMUGeomTable)(IMUNodeBasedTable)_dataTables[_table.TableName]).GetPosition(_MUID);
                // Moving to the same point is a no-op, so neither execute nor undo touches the
                // associated items.
                needMove = !_oldPosition.Equals(_newPosition);
            }
            if (needMove)
            {
                _associatedMuids = ((IMUNodeBasedTable)_dataTables[_table.TableName]).MoveNodeWithFromToAssociations(_MUID, _newPosition, null, null);
            }
            _status = UndoCommandStatus.Done;
        }

        public override void UndoCore()
        {
            if (needMove)
            {
                // Undo overwrites the stored associations with those returned by the reverse move.
                _associatedMuids = ((IMUNodeBasedTable)_dataTables[_table.TableName]).MoveNodeWithFromToAssociations(_MUID, _oldPosition, null, null);
            }
            _status = UndoCommandStatus.Redone;
        }

        public override Dictionary<string, List<CommandResultInfo>> TableActionMuids
        {
            get
            {
                if (Status != UndoCommandStatus.Redone && Status != UndoCommandStatus.Done)
                    return null;

                // main table
                muidsDictionary = new Dictionary<string, List<CommandResultInfo>>() { { _table.TableName, new List<CommandResultInfo>() { new CommandResultInfo(DbAction.Updated, _MUID, "geometry", GeoAPIHelper.GetWKBPoint(_newPosition)) } } };

                // associated
                // {node type name: {muid: nodeColumn}} e.g. associated muids: {spill: {sp1: bnf1),(sp2: bnt1)}, bfi: {bf1: Node), (...)}}
                if (_associatedMuids != null && _associatedMuids.Count > 0) // a null or empty _associatedMuids can be returned when e.g. string _oldColumnName == _newColumnName == null
                {
                    foreach (var association in _associatedMuids)
                    {
                        // Add throws if an association key equals the main table name, since that
                        // key is already present.
                        muidsDictionary.Add(association.Key, new List<CommandResultInfo>());
                        foreach (var idAndNodeColumnName in association.Value)
                        {
                            muidsDictionary[association.Key].Add(new CommandResultInfo(DbAction.Updated, idAndNodeColumnName.Key, "geometry", idAndNodeColumnName.Value));
                        }
                    }
                }

                return muidsDictionary;
            }
        }
    }
}
