-- A few rows with which every job of the screen can be tried by hand (README). Machine OVN-01 has
-- no current status, and the OVEN type is disabled.
insert into SYS_MACHINE_TYPE values (1, 'CNC', 'CNC lathe', 'Y'), (2, 'PRESS', 'Stamping press', 'Y'), (3, 'OVEN', 'Drying oven', 'N');
insert into SYS_MACHINE_STATUS values (1, 'RUN', '0,160,0', '255,255,255', 'N'), (2, 'IDLE', '255,220,0', '0,0,0', 'Y'),
    (3, 'DOWN', '210,0,0', '255,255,255', 'N');
insert into SYS_EMP values (1001, 'Alice Chen'), (1002, 'Bob Lin');
insert into SYS_MACHINE values (1, 'CNC-01', 'Lathe 1', 'North lathe', 1, 'Y', '2026-12-01 08:00:00'),
    (2, 'CNC-02', 'Lathe 2', 'South lathe', 1, 'Y', '2026-12-01 08:00:00'),
    (3, 'PRS-01', 'Press 1', 'Press by the door', 2, 'Y', '2026-12-01 08:00:00'),
    (4, 'PRS-02', 'Press 2', 'Spare press', 2, 'Y', '2026-12-01 08:00:00'),
    (5, 'OVN-01', 'Oven 1', 'Drying oven', 3, 'Y', '2026-12-01 08:00:00');
insert into G_MACHINE_STATUS values (1, 1, '2026-12-14 07:30:00', 'Order 4711', 1001, null),
    (2, 3, '2026-12-14 06:10:00', 'Spindle noise', 1002, 'WAIT PART'),
    (3, 2, '2026-12-13 22:00:00', null, 1001, null), (4, 1, '2026-12-14 07:45:00', null, 1002, null);
insert into G_MACHINE_LAYOUT values (1, 'LINE-A', 40, 40, 140, 90, null), (2, 'LINE-A', 220, 40, 140, 90, null),
    (3, 'LINE-A', 40, 180, 140, 90, null), (5, 'LINE-A', 220, 180, 140, 90, null), (4, 'LINE-B', 60, 60, 160, 100, null);
-- The stand-in's own privilege table (stubs/ClientUtils.cs makes it too): user 1001 may edit.
create table if not exists user_privilege (user_id text, function_name text, program_name text, privilege integer);
insert into user_privilege values ('1001', 'Machine Layout', 'Machine', 1);
