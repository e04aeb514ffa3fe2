using System.Runtime.InteropServices;

namespace SentinelRMSDecode.Structs
{
    /// <summary>
    /// Record layout of the 9.0 decoder library: the CodeT862 field list plus the 9.x fields,
    /// with structSz kept last.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CodeT900
    {
        public int code_type;
        public int additive;

        public int client_server_lock_mode;
        public int holding_crit;
        public int sharing_crit;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public int[] server_locking_crit1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public int[] server_locking_crit2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public int[] client_locking_crit;
        public int standalone_flag;
        public int out_lic_type;
        public int clock_tamper_flag;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string feature_name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 513)]
        public string feature_version;
        public int birth_day;
        public int birth_month;
        public int birth_year;
        public int death_day;
        public int death_month;
        public int death_year;
        public int num_servers;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public String1[] server_lock_info1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public String1[] server_lock_info2;
        public int num_nl_clients;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public String2[] nl_client_lock_info;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 63)]
        public int[] num_keys;
        public int soft_limit;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public int[] keys_per_node;
        public int num_subnets;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public String4[] site_lic_info;
        public int share_limit;
        public int key_life_units;

        public int key_lifetime;
        public int key_hold_units;

        public int key_holdtime;
        public int num_secrets;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public String3[] secrets;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2117)]
        public string vendor_info;
        public int licType;
        public int trialDaysCount;
        public int use_auth_code;
        public int numeric_type;
        public int conversion_time;
        public int isRedundant;
        public int majority_rule;

        public int isCommuter;
        public int commuter_max_checkout_days;
        public int log_encrypt_level;
        public int elan_key_flag;

        public int vendor_code;
        public int version_num;

        public int licensing_crit;

        public int meter_value;

        public int num_features;
        public int key_type;
        public int capacity_flag;
        public int capacity_units;

        public int capacity;

        public int grace_period_flag;
        public int grace_period_calendar_days;
        public int grace_period_elapsed_hours;
        public int overdraft_flag;

        public int overdraft_hours;

        public int overdraft_users;
        public int overdraft_users_isPercent;
        public int local_request_lockcrit_flag;
        public int local_request_lockcrit_required;

        public int local_request_lockcrit_float;

        public int local_request_lockcrit_min_num;

        public int trial_elapsed_hours;

        public int trial_execution_count;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 396)]
        public string plain_vendor_info;

        public int vm_detection;

        // Added by the 9.x layouts.
        public int birth_hours;
        public int birth_minutes;
        public int death_hours;
        public int death_minutes;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string aid;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string eid;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string fid;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string pid;
        public int cloud_usage_flag;
        public int lic_source;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string vendor_secret_blob;

        public int structSz;
    }
}
