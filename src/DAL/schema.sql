-- WelsaZa 数据库结构（MariaDB / MySQL）
CREATE TABLE IF NOT EXISTS tb_Jobs (
    jobid        VARCHAR(64)   NOT NULL PRIMARY KEY,
    jobName      VARCHAR(255)  NOT NULL DEFAULT '',
    imagepath    VARCHAR(1024) NULL,
    RenderStatus INT           NOT NULL DEFAULT 0,
    MD5          VARCHAR(64)   NULL,
    FileServer   VARCHAR(255)  NULL,
    ReallyServer VARCHAR(255)  NULL,
    N_ShowTitle  VARCHAR(255)  NULL,
    Software     VARCHAR(64)   NOT NULL,
    Company      VARCHAR(64)   NOT NULL,
    RenderType   INT           NOT NULL,
    CreationTime DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY ix_jobs_customer (Software, Company, RenderType, CreationTime)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS tb_Programme (
    Panoramaid   VARCHAR(64)   NOT NULL PRIMARY KEY,
    PanoramaUrl  VARCHAR(1024) NULL,
    panoramaname VARCHAR(255)  NOT NULL DEFAULT '',
    MapPic       VARCHAR(1024) NULL,
    MapUrlPic    VARCHAR(1024) NULL,
    Effective    VARCHAR(64)   NULL,
    UserName     VARCHAR(64)   NOT NULL,
    Company      VARCHAR(64)   NOT NULL,
    IsOnline     TINYINT       NOT NULL DEFAULT 1,
    CreationTime DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY ix_programme_customer (UserName, Company, CreationTime)
) DEFAULT CHARSET = utf8mb4;
