/*
 * Repository for cashier movements over the WGDB context: besides the base GetAll listing, it runs
 * a raw SQL query on the base class's connection and transaction to fetch the newest movement and
 * maps the row to a MovementModelDto.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Core.DataAccess.Repositories.WGDB;

namespace Bralavia.Cage.Persistence.Repositories
{
    public class MovementRepository : WGDBRepository<MovementModelDto, long>, IMovementRepository
    {
        public WGDBCageContext CageContext
        {
            get { return Context as WGDBCageContext; }
        }

        public MovementRepository(WGDBCageContext context)
            : base(context)
        {
        }

        public IEnumerable<MovementModelDto> GetAllMovements()
        {
            return GetAll();
        }

        /// <summary>
        /// Returns null when the query or mapping yields no rows; otherwise the first row, which
        /// has the highest CM_MOVEMENT_ID and, among equal ids, the latest CM_DATE.
        /// </summary>
        public MovementModelDto GetLastMovement()
        {
            MovementModelDto model = null;

            // The LEFT JOIN keeps movements whose cashier has no CASHIER_TERMINALS row, with
            // CT_NAME null. The literal columns fill result columns with constant blank values,
            // and ISNULL turns a missing operation id into 0.
            var query = "SELECT   TOP 1   CM_TYPE " +
                                  ",'  ' AS TYPE_NAME " +
                                 ", CM_DATE " +
                                 ", CM_USER_NAME " +
                                 ", CT_NAME " +
                                 ", CM_CASHIER_ID " +
                                 ", CM_INITIAL_BALANCE " +
                                 ", '' AS CM_SUB_AMOUNT_STR " +
                                 ", '' AS CM_ADD_AMOUNT_STR " +
                                 ", CM_FINAL_BALANCE " +
                                 ", ISNULL(CM_OPERATION_ID, 0) " +
                                 ", '' AS COLOR_ROW " +
                                 ", CM_DETAILS " +
                                 ", CM_ADD_AMOUNT " +
                                 ", CM_SUB_AMOUNT " +
                                 ", CM_CURRENCY_ISO_CODE " +
                                 ", CM_UNDO_STATUS " +
                                 ", CM_CURRENCY_DENOMINATION " +
                                 ", CM_AUX_AMOUNT " +
                                 ", CM_CAGE_CURRENCY_TYPE " +
                       "FROM " +
                       "CASHIER_MOVEMENTS " +
                       "LEFT JOIN CASHIER_TERMINALS ON CT_CASHIER_ID = CM_CASHIER_ID " +
                    " ORDER BY CM_MOVEMENT_ID DESC, CM_DATE DESC ";
            // Uses the base class's Connection and Transaction so the read runs inside any
            // transaction already open there; the command and reader are disposed on exit.
            using (var command = new SqlCommand(query, Connection, Transaction))
            {
                using (var reader = command.ExecuteReader())
                {
                    var result = DataReaderMapToList<MovementModelDto>(reader);
                    if (result != null && result.Count > 0)
                    {
                        model = result[0];
                    }
                }
            }

            return model;
        }
    }
}
