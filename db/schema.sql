-- RMSSS 数据库结构（PostgreSQL）；可重复执行，已有的表和数据保持不变

CREATE TABLE IF NOT EXISTS patient (
    patientid serial PRIMARY KEY,
    name text,
    sex text,
    age int,
    phone text,
    createtime timestamp NOT NULL DEFAULT now()
);

CREATE TABLE IF NOT EXISTS users (
    uid serial PRIMARY KEY,
    name text,
    age int NOT NULL DEFAULT 0,
    sex text,
    height int NOT NULL DEFAULT 0,
    weight int NOT NULL DEFAULT 0,
    marriageflag text,
    lastwork text,
    educationlevelname text,
    utype smallint NOT NULL DEFAULT 1,
    phone text,
    createtime timestamp NOT NULL DEFAULT now(),
    havingsnore int NOT NULL DEFAULT 0,
    membernum int NOT NULL DEFAULT 0,
    parent_id int NOT NULL DEFAULT 0,
    patientid int NOT NULL DEFAULT 0,
    f_eattime text, f_eatpoint text, f_eatlevel text, f_eatnightfood text, f_eatcoffee text, f_eatgoodsleep text,
    d_drinkdo text, d_drinktime text, d_drinknow text, d_drinkmark text,
    s_smokedo text, s_smoketime text, s_smokenow text, s_smokedayavg text, s_smokedodeep text, s_smokebrand text,
    p_sportdo text, p_sportitem text, p_workoutweek text, p_sportdegree text, p_homeworkusetime text, p_sportandworksteptime text
);

-- 主观睡眠问卷：十六项答案（A-D）及计算后保存的分数
CREATE TABLE IF NOT EXISTS sleeplog (
    sl_id serial PRIMARY KEY,
    uid int NOT NULL REFERENCES users (uid) ON DELETE CASCADE,
    sl_createtime timestamp NOT NULL DEFAULT now(),
    sl_drinktea text, sl_drinkwine text, sl_heavysport text, sl_hardlysleep text,
    sl_uptowashroom text, sl_turbed text, sl_choke text, sl_feelcold text,
    sl_feelhot text, sl_feelhurt text, sl_baddream text, sl_wake text,
    sl_takemedicion text, sl_keepclear text, sl_difficult text, sl_describe text,
    sl_h int NOT NULL DEFAULT 0,
    sl_i int NOT NULL DEFAULT 0,
    sl_j int NOT NULL DEFAULT 0,
    sl_k int NOT NULL DEFAULT 0,
    sl_l int NOT NULL DEFAULT 0,
    sl_subjectivescore double precision NOT NULL DEFAULT 0
);

-- 客观睡眠评估：各测量项的答案（A-D）及总评分
CREATE TABLE IF NOT EXISTS osqe (
    oi_id serial PRIMARY KEY,
    uid int NOT NULL REFERENCES users (uid) ON DELETE CASCADE,
    createtime timestamp NOT NULL DEFAULT now(),
    latenttime text, wakenum text, suspendednum text, totaltime text,
    sleepefficiency text, shallowsleep text, deepsleep text, remsleep text,
    score int NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS analysis (
    al_id serial PRIMARY KEY,
    uid int NOT NULL REFERENCES users (uid) ON DELETE CASCADE,
    createtime timestamp NOT NULL DEFAULT now(),
    result text
);

-- 睡眠呼吸暂停患者，state：0 未选择，1 未治疗，2 治疗中，3 已治愈
CREATE TABLE IF NOT EXISTS sleepbreathbreak (
    sbb_id serial PRIMARY KEY,
    uid int NOT NULL REFERENCES users (uid) ON DELETE CASCADE,
    state int NOT NULL DEFAULT 0,
    createtime timestamp NOT NULL DEFAULT now()
);
