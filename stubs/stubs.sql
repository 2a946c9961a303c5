-- Tables of the Lorbevel.Wrm stand-in (stubs/Wrm.cs); safe to run again.
CREATE TABLE IF NOT EXISTS wrm_organization (
    id int PRIMARY KEY,
    name text NOT NULL,
    parentid int NOT NULL DEFAULT 0
);
INSERT INTO wrm_organization (id, name, parentid) VALUES
    (1, '睡眠医学中心', 0), (2, '睡眠监测室', 1), (3, '呼吸内科', 1), (4, '神经内科', 0)
ON CONFLICT (id) DO NOTHING;

CREATE TABLE IF NOT EXISTS wrm_deviceapplyinfo (
    id serial PRIMARY KEY,
    patientpkid text,
    patientname text,
    apptypeid int,
    childdevicetypeid text,
    deviceparamterconfigurl text,
    validatecode text,
    applydeptname text,
    applyoperator text,
    applytime timestamp,
    processresult int NOT NULL DEFAULT 0,
    remark text
);
