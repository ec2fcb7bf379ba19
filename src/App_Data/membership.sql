-- The member accounts of Account/*.aspx (Mono's SqliteMembershipProvider reads this table and does
-- not make it); the start creates it in run/membership.sqlite.
CREATE TABLE IF NOT EXISTS Users (
    pId char(36) NOT NULL PRIMARY KEY,
    Username varchar(255) NOT NULL,
    ApplicationName varchar(255) NOT NULL,
    Email varchar(128) NOT NULL,
    Comment varchar(255),
    Password varchar(128) NOT NULL,
    PasswordQuestion varchar(255),
    PasswordAnswer varchar(128),
    IsApproved bit,
    LastActivityDate datetime,
    LastLoginDate datetime,
    LastPasswordChangedDate datetime,
    CreationDate datetime,
    IsLockedOut bit,
    LastLockedOutDate datetime,
    FailedPasswordAttemptCount integer,
    FailedPasswordAttemptWindowStart datetime,
    FailedPasswordAnswerAttemptCount integer,
    FailedPasswordAnswerAttemptWindowStart datetime,
    UNIQUE (Username, ApplicationName)
);
