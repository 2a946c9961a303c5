// Stand-in for Lorbevel.Wrm (the device manager and admin systems, outside code that can't be had):
// device requests and departments kept in PostgreSQL tables of their own (stubs/stubs.sql),
// reached through the site's connection string RMSSS.
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace Lorbevel.Wrm.DeviceManager.Model
{
    public class DeviceApplyInfo
    {
        public string PatientPkId { get; set; }
        public string PatientName { get; set; }
        public int AppTypeId { get; set; }
        public string ChildDeviceTypeId { get; set; }
        public string DeviceParamterConfigUrl { get; set; }
        public string ValidateCode { get; set; }
        public string ApplyDeptName { get; set; }
        public string ApplyOperator { get; set; }
        public DateTime ApplyTime { get; set; }
        /// <summary>
        /// 0 = not processed yet
        /// </summary>
        public int ProcessResult { get; set; }
        public string Remark { get; set; }
    }
}

namespace Lorbevel.Wrm.DeviceManager.BLL
{
    using Lorbevel.Wrm.Admin.Open;
    using Lorbevel.Wrm.DeviceManager.Model;

    public class BLLDeviceApplyInfo
    {
        /// <summary>
        /// True when an unprocessed request of that patient and type exists.
        /// </summary>
        public bool CheckExists(string patientPkId, int appTypeId)
        {
            using (NpgsqlCommand cmd = WrmDb.Command("SELECT COUNT(*) FROM wrm_deviceapplyinfo " +
                "WHERE patientpkid = @id AND apptypeid = @type AND processresult = 0"))
            {
                cmd.Parameters.AddWithValue("id", patientPkId);
                cmd.Parameters.AddWithValue("type", appTypeId);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        public bool Save(DeviceApplyInfo info)
        {
            using (NpgsqlCommand cmd = WrmDb.Command("INSERT INTO wrm_deviceapplyinfo (patientpkid, patientname, apptypeid, " +
                "childdevicetypeid, deviceparamterconfigurl, validatecode, applydeptname, applyoperator, applytime, processresult, remark) " +
                "VALUES (@PatientPkId, @PatientName, @AppTypeId, @ChildDeviceTypeId, @DeviceParamterConfigUrl, @ValidateCode, " +
                "@ApplyDeptName, @ApplyOperator, @ApplyTime, @ProcessResult, @Remark)"))
            {
                foreach (var p in typeof(DeviceApplyInfo).GetProperties())
                {
                    cmd.Parameters.AddWithValue(p.Name, p.GetValue(info) ?? DBNull.Value);
                }
                return cmd.ExecuteNonQuery() == 1;
            }
        }
    }
}

namespace Lorbevel.Wrm.Admin.Open
{
    public static class UserOrganization
    {
        /// <summary>
        /// Departments as rows of id, name, parentid; the top level has parentid 0.
        /// </summary>
        public static DataTable GetOrganizationDataTable()
        {
            using (NpgsqlCommand cmd = WrmDb.Command("SELECT id, name, parentid FROM wrm_organization ORDER BY id"))
            using (IDataReader reader = cmd.ExecuteReader())
            {
                DataTable dt = new DataTable();
                dt.Load(reader);
                return dt;
            }
        }
    }

    internal static class WrmDb
    {
        /// <summary>
        /// A command on an open connection that closes when the command is disposed.
        /// </summary>
        public static NpgsqlCommand Command(string sql)
        {
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["RMSSS"].ConnectionString);
            conn.Open();
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            cmd.Disposed += (s, e) => conn.Dispose();
            return cmd;
        }
    }
}

namespace Lorbevel.Wrm.Admin.Open.DeviceManager
{
    /// <summary>
    /// The namespace that SleepLogDetail imports; nothing in it is used.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
