namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    using System;
    using System.Data;
    using System.Globalization;

    using LANNOLOR.Amelia.DataModule.Services.DataSource.DBWrappers;
    using LANNOLOR.Amelia.SharedComponents;

    /// <summary>
    /// Static builder for quad-tree cell rows. BaseDataSource and PageSize must be set before any
    /// build, and PageSize defaults to 0, which splits any cell that holds at least one feature.
    /// </summary>
    public static class MapExtentQuadTree
    {
        // *********************************************
        //
        //  BaseDataSource and MapExtentQuadTree
        //  has a circular dependency:
        //
        // *********************************************
        /// <summary>
        /// The _base data source
        /// </summary>
        private static BaseDataSource _baseDataSource;

        /// <summary>
        /// The _page size
        /// </summary>
        private static int _pageSize;

        /// <summary>
        /// Sets the size of the page.
        /// </summary>
        /// <value>The size of the page.</value>
        public static int PageSize
        {
            set
            {
                _pageSize = value;
            }
        }

        /// <summary>
        /// Sets the base data source.
        /// </summary>
        /// <value>The base data source.</value>
        public static BaseDataSource BaseDataSource
        {
            set
            {
                _baseDataSource = value;
            }
        }

        /// <summary>
        /// Creates the map extent quad tree.
        /// </summary>
        /// <param name="extent">The extent.</param>
        public static void CreateAllTableMapExtentQuadTree(Rectangle extent)     
        {
            // With no data source set, the build is skipped silently instead of throwing.
            if (_baseDataSource == null) 
            {
                return;
            }

            // The whole quad-tree table is recreated first, so this full rebuild replaces the
            // cells of every table.
            _baseDataSource.ReCreateMapExtentQuadTreeTable();

            BuildupQuadTreeNodeSplitInfo("msm_Node", "msm_Node", extent);
            BuildupQuadTreeNodeSplitInfo("msm_Link", "msm_Link", extent);
            BuildupQuadTreeNodeSplitInfo("msm_CatchCon", "msm_CatchCon", extent);
            BuildupQuadTreeNodeSplitInfo("msm_Catchment", "msm_Catchment", extent);
            BuildupQuadTreeNodeSplitInfo("msm_Pump", "msm_Pump", extent);
            BuildupQuadTreeNodeSplitInfo("msm_Valve", "msm_Valve", extent);
            BuildupQuadTreeNodeSplitInfo("msm_Weir", "msm_Weir", extent);
            BuildupQuadTreeNodeSplitInfo("msm_Orifice", "msm_Orifice", extent);
        }

        /// <summary>
        /// Creates the table map extent quad tree.
        /// </summary>
        /// <param name="extent">The extent.</param>
        /// <param name="table">The table.</param>
        public static void CreateTableMapExtentQuadTree(Rectangle extent, String table)
        {
            // Without a data source nothing is deleted or built.
            if (_baseDataSource == null)
            {
                return;
            }

            // Removes the old cells for this table by MUID prefix before rebuilding them. The
            // match is a prefix match, so a table whose name begins with this name also loses its
            // rows.
            DeleteMultiple(table);
            BuildupQuadTreeNodeSplitInfo(table, table, extent);
        }

        /// <summary>
        /// Buildups the quad tree node split info.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="treeNodeName">Name of the tree node.</param>
        /// <param name="extent">The extent.</param>
        private static void BuildupQuadTreeNodeSplitInfo(string tableName, string treeNodeName, Rectangle extent)
        {
            // Rectangle is compared against null, so this check only has meaning if Rectangle is a
            // reference type.
            if (extent == null)
            {
                return;
            }

            // Calculate how many features that are in the Rectangle
            long numberOfFeatures = GetBoundingBoxFeatureCount(tableName, extent);

            // Empty cells are neither stored nor split.
            if (numberOfFeatures == 0)
            {
                return;
            }

            // Only cells with more features than the page size are stored and then split. A cell
            // at or under the limit is a leaf and gets no row. A cell that can no longer be
            // halved in either direction is also treated as a leaf.
            if (numberOfFeatures > _pageSize && CanSplit(extent))
            {
                // Quad split
                Insert(treeNodeName);
                // Child names add "_i" to the parent name. For example msm_Node_1_3 is child 3 of
                // child 1 of the root cell.
                Rectangle[] subExtents = QuadSplit(extent);
                for (int i = 0; i < 4; i++)
                {
                    string subTreeNodeName = treeNodeName + "_" + i;
                    
                    BuildupQuadTreeNodeSplitInfo(tableName, subTreeNodeName, subExtents[i]);
                }
            }
        }

        /// <summary>
        /// Determines whether halving the extent still yields smaller cells.
        /// </summary>
        /// <param name="extent">The extent.</param>
        /// <returns></returns>
        private static bool CanSplit(Rectangle extent)
        {
            double midX = 0.5 * (extent.LowerLeftPoint.X + extent.UpperRightPoint.X);
            double midY = 0.5 * (extent.LowerLeftPoint.Y + extent.UpperRightPoint.Y);
            return (midX > extent.LowerLeftPoint.X && midX < extent.UpperRightPoint.X)
                || (midY > extent.LowerLeftPoint.Y && midY < extent.UpperRightPoint.Y);
        }

        /// <summary>
        /// Quads the split.
        /// </summary>
        /// <param name="extent">The extent.</param>
        /// <returns></returns>
        private static Rectangle[] QuadSplit(Rectangle extent)
        {
            // Child order is fixed: 0 upper-left, 1 upper-right, 2 lower-left, 3 lower-right.
            // Stored MUIDs depend on this order.
            Rectangle[] retVal = new Rectangle[4];

            // Get mid of all sides in extent.
            double midX = 0.5 * (extent.LowerLeftPoint.X + extent.UpperRightPoint.X);
            // Children share their edge lines, so a feature lying on a midline can be counted in
            // two cells.
            double midY = 0.5 * (extent.LowerLeftPoint.Y + extent.UpperRightPoint.Y);

            retVal[0] = new Rectangle(new Point2D(extent.LowerLeftPoint.X, midY), new Point2D(midX, extent.UpperRightPoint.Y));
            retVal[1] = new Rectangle(new Point2D(midX, midY), new Point2D(extent.UpperRightPoint.X, extent.UpperRightPoint.Y));
            retVal[2] = new Rectangle(new Point2D(extent.LowerLeftPoint.X, extent.LowerLeftPoint.Y), new Point2D(midX, midY));
            retVal[3] = new Rectangle(new Point2D(midX, extent.LowerLeftPoint.Y), new Point2D(extent.UpperRightPoint.X, midY));

            return retVal;
        }

        /// <summary>
        /// Gets the bounding box feature count.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="boundingBox">The boundingBox.</param>
        /// <returns></returns>
        public static long GetBoundingBoxFeatureCount(string tableName, SharedComponents.Rectangle boundingBox)
        {
            // Counts the table's features that intersect the box, using the data source's own
            // spatial WHERE clause.
            string queryWhere = _baseDataSource.GetWhereSqlForFeaturesIntersectingBoundingBox(tableName, boundingBox);

            long numberOfFeatures = _baseDataSource.GetNumberOfRows(tableName, queryWhere);
            return numberOfFeatures;
        }

        /// <summary>
        /// Inserts the specified tree node ID.
        /// </summary>
        /// <param name="treeNodeID">The tree node ID.</param>
        /// <returns></returns>
        public static bool Insert(String treeNodeID)
        {
            // Builds and disposes a new command for every node it inserts.
            using (IDbCommand cmd = CreateInsertCommand())
            {
                ((IDataParameter)cmd.Parameters[@"@MUID"]).Value = treeNodeID;

                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the insert command.
        /// </summary>
        /// <returns></returns>
        public static IDbCommand CreateInsertCommand()
        {
            IDbCommand cmd = _baseDataSource.DbConnection.CreateCommand();
            // Every inserted cell is written with Active set to 1. The table name is formatted
            // into the SQL, while the MUID is passed as a parameter.
            cmd.CommandText = String.Format(CultureInfo.InvariantCulture, @"INSERT INTO {0} (MUID,Active) VALUES (@MUID,1);", _baseDataSource.MapExtentQuadTreeTableName);
            IDbDataParameter param;

            param = cmd.CreateParameter();
            param.ParameterName = @"@MUID";
            cmd.Parameters.Add(param);
            return cmd;
        }

        /// <summary>
        /// Deletes the specified tree node ID.
        /// </summary>
        /// <param name="treeNodeID">The tree node ID.</param>
        /// <returns></returns>
        public static bool Delete(String treeNodeID)
        {

            // Deletes one cell row by its exact MUID.
            using (IDbCommand cmd = CreateDeleteCommand())
            {

                ((IDataParameter)cmd.Parameters[@"@MUID"]).Value = treeNodeID;

                cmd.ExecuteNonQuery();

            }

            return true;
        }

        /// <summary>
        /// Creates the delete command.
        /// </summary>
        /// <returns></returns>
        public static IDbCommand CreateDeleteCommand()
        {
            IDbCommand cmd = _baseDataSource.DbConnection.CreateCommand();
            cmd.CommandText = String.Format(CultureInfo.InvariantCulture, @"DELETE FROM {0} WHERE MUID = @MUID", _baseDataSource.MapExtentQuadTreeTableName);
            IDbDataParameter param;

            param = cmd.CreateParameter();
            param.ParameterName = @"@MUID";
            cmd.Parameters.Add(param);
            return cmd;
        }

        /// <summary>
        /// Deletes the multiple.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        public static bool DeleteMultiple(String tableName)
        {
            // The trailing % turns the table name into a prefix pattern. Underscores in the name
            // also act as LIKE wildcards.
            using (IDbCommand cmd = CreateDeleteMultipleCommand())
            {
                ((IDataParameter)cmd.Parameters[@"@MUID"]).Value = String.Format(CultureInfo.InvariantCulture, "{0}%", tableName);

                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the delete multiple command.
        /// </summary>
        /// <returns></returns>
        public static IDbCommand CreateDeleteMultipleCommand()
        {
            // The provider supplies the LIKE keyword used by this command.
            string LIKEStatment = _baseDataSource.GetLIKEStatment();
            
            IDbCommand cmd = _baseDataSource.DbConnection.CreateCommand();
            cmd.CommandText = String.Format(CultureInfo.InvariantCulture, @"DELETE FROM {0} WHERE MUID {1} @MUID", _baseDataSource.MapExtentQuadTreeTableName, LIKEStatment);
            IDbDataParameter param;
            param = cmd.CreateParameter();
            param.ParameterName = @"@MUID";
            cmd.Parameters.Add(param);
            return cmd;
        }
    }
}
