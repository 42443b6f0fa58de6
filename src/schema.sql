-- Схема новой базы CutLog: размеры в circ, tasks, mov и stores хранятся в мм,
-- в moving (d_main, topx, leftx) - удвоенными.
CREATE TABLE tasks (
    nn INTEGER PRIMARY KEY,
    comment TEXT,
    l INTEGER DEFAULT 0,
    dh INTEGER DEFAULT 0,
    dw INTEGER DEFAULT 0,
    dl INTEGER DEFAULT 0,
    checked_zabolon BOOLEAN DEFAULT 0,
    percent_zabolon INTEGER DEFAULT 0,
    checked_nuclear BOOLEAN DEFAULT 0,
    percent_nuclear INTEGER DEFAULT 0,
    nn_stores INTEGER
);
CREATE TABLE parameters1 (
    w_cutt REAL DEFAULT 0,
    d_start INTEGER DEFAULT 0,
    diam1 INTEGER DEFAULT 100,
    diam2 INTEGER DEFAULT 700,
    col INTEGER DEFAULT 1,
    notprinttext BOOLEAN DEFAULT 0
);
INSERT INTO parameters1 (w_cutt, d_start, diam1, diam2, col, notprinttext) VALUES (2.5, 300, 100, 700, 2, 0);
CREATE TABLE circ (
    nn INTEGER PRIMARY KEY,
    nn_task INTEGER,
    d_main INTEGER,
    d_ext INTEGER,
    l INTEGER DEFAULT 0,
    v REAL DEFAULT 0,
    vers INTEGER DEFAULT 0,
    checked_zabolon BOOLEAN DEFAULT 0,
    mm_zabolon INTEGER DEFAULT 0,
    checked_nuclear BOOLEAN DEFAULT 0,
    mm_nuclear INTEGER DEFAULT 0
);
CREATE TABLE mov (
    nn INTEGER PRIMARY KEY,
    nn_task INTEGER,
    h INTEGER DEFAULT 0,
    w INTEGER DEFAULT 0,
    l INTEGER DEFAULT 0,
    stoim REAL DEFAULT 0,
    ch BOOLEAN DEFAULT 0,
    qty INTEGER DEFAULT 0,
    v REAL DEFAULT 0
);
CREATE TABLE moving (
    nn INTEGER PRIMARY KEY,
    nn_task INTEGER,
    nn_mov INTEGER,
    d_main INTEGER,
    vers INTEGER DEFAULT 0,
    topx INTEGER DEFAULT 0,
    leftx INTEGER DEFAULT 0,
    turn BOOLEAN DEFAULT 0
);
CREATE TABLE stores (
    nn INTEGER PRIMARY KEY,
    describe TEXT,
    l INTEGER DEFAULT 0,
    allshow INTEGER DEFAULT 0
);
CREATE TABLE storesmov (
    nn INTEGER PRIMARY KEY,
    nn_stores INTEGER,
    l INTEGER DEFAULT 0,
    d_main INTEGER,
    qty INTEGER DEFAULT 0
);
